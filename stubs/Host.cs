// Stand-in for vvvv, the host: fills the node's pins, evaluates it once and prints the output pin.
#:project ../src/SpriteTextureTransform
using VVVV.Nodes;
using VVVV.PluginInterfaces.V2;
using VVVV.Utils.VMath;

var a = args.Select(int.Parse).ToArray();
var node = new SpriteTexTransform
{
	SheetSize = new Spread<Vector2D>(new Vector2D { x = a[0], y = a[1] }),
	SpriteSize = new Spread<Vector2D>(new Vector2D { x = a[2], y = a[3] }),
	FrameCount = new Spread<int>(a[4]),
	Frame = new Spread<int>(a[5..]),
	FOutput = new Spread<Matrix4x4>()
};
node.Evaluate(node.Frame.SliceCount);
for (int i = 0; i < node.FOutput.SliceCount; i++)
	Console.WriteLine($"{i}: {node.FOutput[i].M}");
