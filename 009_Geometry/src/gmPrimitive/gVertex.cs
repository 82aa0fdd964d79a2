/*
 * Mutable 2D point with extra Z and Bulge values that the gIVertex interface does not expose.
 * Every constructor chains into the four-argument one, so any value not given is 0. For example,
 * gVertex(3, 4) yields X 3, Y 4, Z 0 and Bulge 0, and gVertex(x, y, b) sets Bulge, not Z.
 */
namespace Geometry.gmPrimitive
{
    /// <summary>
    /// 点
    /// 1.自定义的点结构体，类似于Vector2d，用于找到二维中的一个点
    /// 2.可以理解为顶点，buldge为凸度
    /// </summary>
    public class gVertex : gIVertex
    {
        private double m_x,
                      m_y,
                      m_z,
                      m_bulge;

        public double X
        {
            get { return m_x; }
            set { m_x = value; }
        }

        public double Y
        {
            get { return m_y; }
            set { m_y = value; }
        }

        public double Z
        {
            get { return m_z; }
            set { m_z = value; }
        }

        public double Bulge
        {
            get {return this.m_bulge; }
            set {this.m_bulge = value; }
        }

        public gVertex() : this(0, 0, 0, 0)
        {
        }

        public gVertex(double x, double y) : this(x, y, 0)
        {
            
        }

        public gVertex(double x, double y, double bulge) : this(x, y, 0, bulge)
        {
            
        }

        public gVertex(double x, double y, double z, double bulge)
        {
            this.m_x = x;
            this.m_y = y;
            this.m_z = z;
            this.m_bulge = bulge;
        }     
    }
}
