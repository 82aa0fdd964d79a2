/*
 * Adds no members; Render relies on what gIDrawable declares.
 */
namespace Geometry.UI.gmUI
{
	public interface IGeometryVisualizer : gIDrawable
	{
	}
}
