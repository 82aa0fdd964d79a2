namespace Geometry.gmPrimitive
{
    /// <summary>
    /// 点
    /// 1.自定义的点结构体，类似于Vector2d，用于找到二维中的一个点，注意并没有Z值
    /// 2.可以理解为顶点，buldge为凸度
    /// </summary>
    public interface gIVertex
    {
        double X { get; set; }

        double Y { get; set; }
    }
}
