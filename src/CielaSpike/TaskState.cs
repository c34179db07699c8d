/*
 * Five task lifecycle states numbered from zero: init, running, done, cancelled, error.
 */
namespace CielaSpike
{
	public enum TaskState
	{
		Init = 0,
		Running = 1,
		Done = 2,
		Cancelled = 3,
		Error = 4,
	}
}
