// Stand-in for vvvv's plugin interfaces and math library: only what SpriteTexTransform uses.
using System;
using N = System.Numerics;

namespace VVVV.PluginInterfaces.V1
{
	public interface IPluginEvaluate { void Evaluate(int SpreadMax); }
}

namespace VVVV.PluginInterfaces.V2
{
	public class PluginInfoAttribute : Attribute { public string Name, Category; }
	public class InputAttribute : Attribute { public InputAttribute(string Name) { } }
	public class OutputAttribute : Attribute { public OutputAttribute(string Name) { } }

	public interface ISpread<T>
	{
		int SliceCount { get; set; }
		T this[int Index] { get; set; }
	}

	public interface IDiffSpread<T> : ISpread<T> { bool IsChanged { get; } }

	// The spread the host hands a pin: an index past the last slice wraps to the first.
	public class Spread<T>(params T[] Slices) : IDiffSpread<T>
	{
		/// <summary>
		/// This is always true here, unlike vvvv, which reports whether the pin changed since the
		/// last frame.
		/// </summary>
		public bool IsChanged { get; } = true;
		public int SliceCount { get => Slices.Length; set => Array.Resize(ref Slices, value); }
		public T this[int Index] { get => Slices[Index % Slices.Length]; set => Slices[Index % Slices.Length] = value; }
	}
}

namespace VVVV.Core.Logging { public interface ILogger { } }

// The node imports this namespace and uses none of it: one type makes it resolve.
namespace VVVV.Utils.VColor { public struct RGBAColor { } }

namespace VVVV.Utils.VMath
{
	public struct Vector2D
	{
		public double x, y;
		public static Vector2D operator /(Vector2D a, Vector2D b) => new() { x = a.x / b.x, y = a.y / b.y };
	}

	// Row vectors, as in vvvv: the translation sits in the fourth row.
	public struct Matrix4x4
	{
		public N.Matrix4x4 M;
		public static Matrix4x4 operator *(Matrix4x4 a, Matrix4x4 b) => new() { M = a.M * b.M };
	}

	public enum TMapMode { Float }

	public static class VMath
	{
		public static Matrix4x4 Scale(double x, double y, double z) => new() { M = N.Matrix4x4.CreateScale((float)x, (float)y, (float)z) };
		public static Matrix4x4 Translate(double x, double y, double z) => new() { M = N.Matrix4x4.CreateTranslation((float)x, (float)y, (float)z) };

		public static double Map(double Input, double InMin, double InMax, double OutMin, double OutMax, TMapMode Mode) =>
			OutMin + (Input - InMin) * (OutMax - OutMin) / (InMax - InMin);
	}
}
