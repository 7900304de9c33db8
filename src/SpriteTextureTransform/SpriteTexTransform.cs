/*
 * Builds one texture transform matrix per slice that selects a single sprite cell from a sprite
 * sheet. Evaluate wraps each frame into the frame count with LoopFrame, GetPosition turns it into
 * a centered cell offset, and GetTextureTransform combines that offset with the cell-to-sheet
 * scale.
 */
using System;
using System.Linq;
using VVVV.PluginInterfaces.V1;
using VVVV.PluginInterfaces.V2;
using VVVV.Core.Logging;
using System.ComponentModel.Composition;
using VVVV.Utils.VColor;
using VVVV.Utils.VMath;

namespace VVVV.Nodes
{
	#region PluginInfo
	[PluginInfo(Name = "SpriteTextureTransform", Category = "Transform")]
	#endregion PluginInfo
    public class SpriteTexTransform : IPluginEvaluate
	{

        #region Fields Pins

        [Input("Sheet Size")]
        public IDiffSpread<Vector2D> SheetSize;

        [Input("Sprite Size")]
        public IDiffSpread<Vector2D> SpriteSize;

        [Input("Frame")]
        public IDiffSpread<int> Frame;

        [Input("Frame Count")]
        public IDiffSpread<int> FrameCount;

        [Output("Texture Transform")]
        public ISpread<Matrix4x4> FOutput;

        [Import()]
		public ILogger FLogger;
		#endregion fields & pins

		//called when data for any output pin is requested
		public void Evaluate(int SpreadMax)
		{
            FOutput.SliceCount = SpreadMax;

            // Slices are recomputed only when an input has changed; otherwise the previous
            // matrices stay on the output.
            if (Frame.IsChanged || SheetSize.IsChanged || SpriteSize.IsChanged || FrameCount.IsChanged)
            {

                for (int i = 0; i < SpreadMax; i++)
                {
                    int LoopedFrame = LoopFrame(Frame[i], FrameCount[i]);
                    FOutput[i] = GetTextureTransform(SheetSize[i], SpriteSize[i], LoopedFrame);
                }
            }
		}

        int LoopFrame(int FrameIn, int FrameCount)
        {
            // A frame count of zero or less is treated as 1, which also avoids modulo by zero.
            int length = Math.Max(FrameCount , 1);
            int x = FrameIn % length;
            // A negative frame wraps backwards, e.g. frame -1 with count 4 gives 3.
            if(x < 0)
            {
                x = length + x;
            }
            return x;
        }

        Matrix4x4 GetTextureTransform(Vector2D SheetSize, Vector2D SpriteSize, int Frame)
        {
            Matrix4x4 outM = new Matrix4x4();

            Vector2D Scale = SpriteSize / SheetSize;

            Vector2D texPos = GetPosition(Frame, SheetSize, SpriteSize);
            outM = VMath.Scale(Scale.x, Scale.y, 1);
            // The offset is scaled into sheet units: a 4x2 grid at frame 5 gives offset (-0.5,
            // -0.5), so the translation is (-0.125, -0.25).
            outM *= VMath.Translate(texPos.x * Scale.x, texPos.y * Scale.y, 1);

            return outM;
        }

        Vector2D GetPosition(int Frame, Vector2D SheetSize, Vector2D SpriteSize)
        {
            Vector2D v = new Vector2D();

            Vector2D Maximum = SheetSize / SpriteSize;

            v.x = Frame % Maximum.x;
            // Column is frame modulo columns and row is whole rows passed, wrapped by row count.
            v.y = Math.Floor(Frame / Maximum.x) % Maximum.y;

            v.x = Maximum.x == 1 ? 0 : VMath.Map(v.x, 0, Maximum.x - 1, 0 - (Maximum.x - 1) / 2, (Maximum.x - 1) / 2, TMapMode.Float);
            // Row 0 maps to the positive end, so frames fill the sheet from the top row down.
            v.y = Maximum.y == 1 ? 0 : VMath.Map(v.y, 0, Maximum.y - 1, (Maximum.y - 1) / 2, 0 - (Maximum.y - 1) / 2, TMapMode.Float);

            return v;
        }
    }
}
