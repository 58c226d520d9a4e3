/*
 * Places one dashboard panel inside the bounds given, in one of three ways chosen by the
 * snap-to-grid mode. Modern mode lets the panel's layout object compute the rectangle. Legacy and
 * Disabled modes work it out here from the panel's percent-of-bounds values for the current
 * orientation, plus an optional width-to-height ratio. Legacy mode also subtracts the panel's
 * margin and snaps the result to the grid.
 */
using Microsoft.Maui.Layouts;
using WelmeBex.Dashboards;
using WelmeBex.Utilities.Primitives;
using WelmeBex.Utilities.Settings.Dashboards;

namespace OBDFusion.Pages.Dashboards;

public class DashboardLayoutManager : AbsoluteLayoutManager
{
	public DashboardLayoutManager(IAbsoluteLayout layout) : base(layout)
	{
	}

	private void layoutChild(IView child, IPanelLayoutLocation panelLayout, Rect bounds, bool isLandscape, float gridSpacing,
		DashboardSnapToGridMode snapMode)
	{
		// Bounds under one unit in either direction arrange nothing, so the child keeps its
		// previous placement.
		if ((bounds.Width >= 1) && (bounds.Height >= 1))
		{
			double aspectRatio, height, width, gap;
			double x, y;
			Rect rect;

			switch (snapMode)
			{
				case DashboardSnapToGridMode.Modern:
					rect = panelLayout.ComputeLocation(bounds, gridSpacing, isLandscape);
					child.Arrange(rect);
					break;
				case DashboardSnapToGridMode.Legacy:
					// The gap is the panel's right margin for this grid spacing. In Legacy mode it
					// shrinks the size and shifts the origin by 0.8 of itself.
					gap = panelLayout.GetRightMargin(gridSpacing);

					// A ratio set for both orientations wins over the ratio for the current
					// orientation. A ratio of 0 means the panel has no fixed shape.
					aspectRatio = panelLayout.WidthToHeightScale != null
						? panelLayout.WidthToHeightScale.Value
						: isLandscape
							? panelLayout.LandscapeWidthToHeightScale
							: panelLayout.PortraitWidthToHeightScale;

					// With a ratio, height comes from the height percent and width follows from
					// it. For example, with bounds 400x300 in landscape, a height percent of 0.5,
					// a gap of 4, a spacing of 8 and a ratio of 3, the height is 154 and the width
					// 462. That is over 396, so the width is clamped to 396 and the height becomes
					// 132.
					if (aspectRatio != 0)
					{
						height = bounds.Height * (isLandscape
							? panelLayout.LandscapeHeightPercent
							: panelLayout.PortraitHeightPercent) - gap + gridSpacing;

						width = aspectRatio * height;

						if (width > (bounds.Width - gap))
						{
							width = bounds.Width - gap;
							height = width / aspectRatio;
						}
					}
					else
					{
						width = bounds.Width * (isLandscape
							? panelLayout.LandscapeWidthPercent
							: panelLayout.PortraitWidthPercent) - gap + gridSpacing;
						height = bounds.Height * (isLandscape
							? panelLayout.LandscapeHeightPercent
							: panelLayout.PortraitHeightPercent) - gap + gridSpacing;
					}

					x = ((isLandscape
							? panelLayout.LandscapeLeftPercent
							: panelLayout.PortraitLeftPercent) * bounds.Width + bounds.X) +
					    gap * 0.8;
					y = (isLandscape
						    ? panelLayout.LandscapeTopPercent
						    : panelLayout.PortraitTopPercent) * bounds.Height +
					    bounds.Y + gap * 0.8;

					// SnapTo aligns the computed rectangle to the grid spacing, so panels in
					// Legacy mode line up on the grid.
					rect = new Rect(x, y, width, height).SnapTo(gridSpacing);
					child.Arrange(rect);
					break;
				case DashboardSnapToGridMode.Disabled:
					width = bounds.Width * (isLandscape
						? panelLayout.LandscapeWidthPercent
						: panelLayout.PortraitWidthPercent);
					height = bounds.Height * (isLandscape
						? panelLayout.LandscapeHeightPercent
						: panelLayout.PortraitHeightPercent);

					aspectRatio = panelLayout.WidthToHeightScale != null
						? panelLayout.WidthToHeightScale.Value
						: isLandscape
							? panelLayout.LandscapeWidthToHeightScale
							: panelLayout.PortraitWidthToHeightScale;

					// Without a margin, the ratio here only derives the height from the percent
					// width. A ratio of 0 leaves both percent sizes as they are.
					if (aspectRatio != 0)
					{
						height = width / aspectRatio;
					}
					else
					{
						width = bounds.Width * (isLandscape
							? panelLayout.LandscapeWidthPercent
							: panelLayout.PortraitWidthPercent);
						height = bounds.Height * (isLandscape
							? panelLayout.LandscapeHeightPercent
							: panelLayout.PortraitHeightPercent);
					}

					x = (isLandscape
						    ? panelLayout.LandscapeLeftPercent
						    : panelLayout.PortraitLeftPercent) * bounds.Width +
					    bounds.X;
					y = (isLandscape
						    ? panelLayout.LandscapeTopPercent
						    : panelLayout.PortraitTopPercent) * bounds.Height +
					    bounds.Y;

					rect = new Rect(x, y, width, height);
					child.Arrange(rect);
					break;
			}
		}
	}
}
