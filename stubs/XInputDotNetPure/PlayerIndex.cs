// Stand-in for XInputDotNetPure's PlayerIndex (a game pad library): the four pad slots.
namespace XInputDotNetPure
{
	public enum PlayerIndex
	{
		One,
		Two,
		Three,
		Four,
	}
}
