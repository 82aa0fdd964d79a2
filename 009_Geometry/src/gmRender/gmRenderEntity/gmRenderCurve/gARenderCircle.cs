using Geometry.gmMath;
using Geometry.gmPrimitive;

namespace Geometry.gmRender.gmRenderEntity.gmRenderCurve
{
    /// <summary> 绘制圆 </summary>
    public class gARenderCircle : gARenderCurveBase
    {

    }
}
