/*
 * A serializable store platform choice of three members; zero names none of them.
 */
using System;

[Serializable]
public enum Platform
{
  Amazon = 0x2b,
  Apple = 0x2a,
  Google = 0x29
}
