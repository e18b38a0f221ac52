using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The main menu's screens in the order they were opened; the back button pops them.
/// </summary>
public static class BackStack {
	public static Stack<GameObject> stack = new Stack<GameObject> ();
}
