/// <summary>
/// Two values for time of day: Day is zero, Night is one.
/// </summary>
public enum TimeOfDay
{
	Day = 0,
	Night = 1,
}
