namespace Geometry.gmPrimitive
{
    /// <summary>
    /// 绘制实体变换：位移、缩放、旋转
    /// </summary>
    public interface gITransformation
    {
        /// <summary> 绘制实体位移x </summary>
        double Translate_OffsetX { get; set; }

        /// <summary> 绘制实体位移y </summary>      
        double Translate_OffsetY { get; set; }

    }
}
