/// <summary>
/// Seven radar placements; None is zero, so it is the default.
/// </summary>
public enum AlignmentOfRadar
{
  LeftBot = 3,
  LeftTop = 1,
  MiddleBot = 6,
  MiddleTop = 5,
  None = 0,
  RightBot = 4,
  RightTop = 2
}
