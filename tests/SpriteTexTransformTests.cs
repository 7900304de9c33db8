/*
 * Tests the node's texture matrix with xunit: a helper builds one node on a grid of 128-pixel
 * sprites, evaluates one slice and returns its matrix, and the tests check its scale and offset
 * and compare frames with their looped counterparts.
 */
using VVVV.Nodes;
using VVVV.PluginInterfaces.V2;
using VVVV.Utils.VMath;
using Xunit;

public class SpriteTexTransformTests
{
	// Joins the node as the host does, on a sheet of 128x128 sprites.
	static Matrix4x4 Evaluate(int FrameCount, int Frame, int Columns = 4, int Rows = 2)
	{
		var node = new SpriteTexTransform
		{
			SheetSize = new Spread<Vector2D>(new Vector2D { x = 128 * Columns, y = 128 * Rows }),
			SpriteSize = new Spread<Vector2D>(new Vector2D { x = 128, y = 128 }),
			FrameCount = new Spread<int>(FrameCount),
			Frame = new Spread<int>(Frame),
			FOutput = new Spread<Matrix4x4>()
		};
		node.Evaluate(1);
		return node.FOutput[0];
	}

	[Fact]
	public void FrameShowsItsCellOfTheSheet()
	{
		var m = Evaluate(8, 5).M;
		// On the 4x2 sheet each 128-pixel sprite is 128/512 = 0.25 of the width and 128/256 = 0.5
		// of the height.
		Assert.Equal((0.25f, 0.5f, -0.125f, -0.25f), (m.M11, m.M22, m.M41, m.M42));
		m = Evaluate(1, 0, 1, 1).M;
		Assert.Equal((0f, 0f), (m.M41, m.M42));
	}

	[Theory]
	[InlineData(-1, 8, 7)]
	[InlineData(13, 8, 5)]
	[InlineData(5, 0, 0)]
	public void FramesLoopWithinFrameCount(int Frame, int FrameCount, int LoopedFrame)
	{
		Assert.Equal(Evaluate(8, LoopedFrame), Evaluate(FrameCount, Frame));
	}
}
