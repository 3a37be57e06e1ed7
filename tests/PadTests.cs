using UnityEngine;
using Xunit;

public class PadTests : GameTest
{
	class PadReader : MonoBehaviour
	{
		public int Downs;

		void Update()
		{
			if (XInput.Instance.GetXInputDown(XInput.KEY.A))
				Downs++;
		}
	}

	[Fact]
	public void EachPadPressIsOneXInputDown()
	{
		PadReader reader = new GameObject("reader").AddComponent<PadReader>();
		Engine.Frame();
		Pad.Set("A");
		Engine.Run(10);
		Assert.Equal(1, reader.Downs);
		Pad.Set("A");
		Engine.Run(10);
		Assert.Equal(2, reader.Downs);
	}
}
