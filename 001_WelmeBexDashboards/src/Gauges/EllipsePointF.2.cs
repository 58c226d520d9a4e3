/*
 * Declares a value type whose constructor takes inner, outer and text-center points.
 */
using Microsoft.Maui.Graphics;
using System.Runtime.CompilerServices;

namespace WelmeBex.Dashboards.Gauges
{
	public struct EllipsePointF
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public EllipsePointF(PointF innerPoint, PointF outerPoint, PointF textCenter)
		{ }
	}
}
