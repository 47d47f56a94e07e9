using UnityEngine;


/// <summary>
/// Joystick axis options.
/// </summary>
public enum AxisOptions
{
	/// <summary>
	/// Both means the stick moves on both axes, while the others lock it to one axis.
	/// </summary>
	Both,
	Horizontal,
	Vertical
}


/// <summary>
/// Joystick types.
/// </summary>
public enum JoystickType
{
	/// <summary>
	/// Decides where the joystick sits and whether it follows the touch.
	/// </summary>
	Fixed,
	Floating,
	Dynamic
}
