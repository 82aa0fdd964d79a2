using System;

namespace BrareRel
{
    public class TCoordinateSystem
    {
        public double Ox, Oy;
        public double Hx, Hy;
        public double Ix, Iy;

        public TCoordinateSystem(
                                        double ox = 0,
                                        double oy = 0,
                                        double hx = 1,
                                        double hy = 0,
                                        double ix = 0,
                                        double iy = 1
                                        )
        {
            Ox = ox; Oy = oy;
            Hx = hx; Hy = hy;
            Ix = ix; Iy = iy;
        }

        /// <summary>
        /// Overwrites all five fields of rt. The reference axes come from refcs or, when it is
        /// null, from vectors of length 10 starting at (0, 0) along X and Y.
        /// </summary>
        public void GetRotoTras(ref ROTOTRAS rt, TCoordinateSystem refcs = null)
        {
            Vector V, Vh = new Vector(), Vi = new Vector(), VO = new Vector();

            rt.Rot90 = 0;
            rt.HMirror = 0;
            rt.IMirror = 0;
            rt.DH = 0;
            rt.DI = 0;

            VO.MakeVector(Ox, Oy, Hx, Hy);
            Vi.MakeVector(Ox, Oy, Ix, Iy);

            if (refcs == null)
            {
                Vh.MakeVector(0, 0, 10, 0);
                V = new Vector();
                V.MakeVector(0, 0, 0, 10);
            }
            else
            {
                Vh.MakeVector(refcs.Ox, refcs.Oy, refcs.Hx, refcs.Hy);
                V = new Vector();
                V.MakeVector(refcs.Ox, refcs.Oy, refcs.Ix, refcs.Iy);
            }

            // The reference H axis decides which coordinate each offset reads. When that axis has
            // an X component, DH comes from the X start values and DI from the Y ones; when it is
            // vertical, the two swap. The sign follows the reference axis direction.
            if (MathUtility.Equal(Vh.CX, 0, 0.01) == false)
            {
                if (Vh.CX > 0)
                    rt.DH = VO.X - Vh.X;
                else
                    rt.DH = Vh.X - VO.X;

                if (V.CY > 0)
                    rt.DI = Vi.Y - V.Y;
                else
                    rt.DI = V.Y - Vi.Y;
            }
            else
            {
                if (Vh.CY > 0)
                    rt.DH = VO.Y - Vh.Y;
                else
                    rt.DH = Vh.Y - VO.Y;

                if (V.CX > 0)
                    rt.DI = Vi.X - V.X;
                else
                    rt.DI = V.X - Vi.X;
            }

            // Snapping to exactly zero matters, because the next test compares the absolute X
            // components with != and no tolerance.
            if (MathUtility.EQ(V.CX, 0, 0.01)) V.CX = 0;
            if (MathUtility.EQ(V.CY, 0, 0.01)) V.CY = 0;
            if (MathUtility.EQ(Vi.CX, 0, 0.01)) Vi.CX = 0;
            if (MathUtility.EQ(Vi.CY, 0, 0.01)) Vi.CY = 0;

            if (Math.Abs(V.CX) != Math.Abs(Vi.CX))
            {
                rt.Rot90 = 1;
                Vi.Rotate(-90);
                VO.Rotate(-90);
            }

            // After any turning back, an axis whose components still differ from the reference
            // axis by more than 0.01 is flagged as mirrored.
            if (MathUtility.Equal(Vi.CX, V.CX, 0.01) == false || MathUtility.Equal(Vi.CY, V.CY, 0.01) == false)
                rt.IMirror = 1;
            if (MathUtility.Equal(VO.CX, Vh.CX, 0.01) == false || MathUtility.Equal(VO.CY, Vh.CY, 0.01) == false)
                rt.HMirror = 1;
        }

        /// <summary>
        /// Changes this frame in place. It shifts both axis vectors by the offsets, rotates them by
        /// +90 when Rot90 is set, flips the mirrored ones, then stores the new origin and axis end
        /// points.
        /// </summary>
        public void RotoTras(
                                ROTOTRAS rt
                                )
        {
            Vector Vh = new Vector(),
                   Vi = new Vector();

            Vh.MakeVector(Ox, Oy, Hx, Hy);
            Vi.MakeVector(Ox, Oy, Ix, Iy);

            // Makes the same axis choice as GetRotoTras, but on this frame's own H axis: DH shifts
            // X when that axis has an X component, otherwise DI does.
            if (MathUtility.Equal(Vh.CX, 0, 0.01) == false)
            {
                if (Vh.CX > 0)
                {
                    Vh.X += rt.DH;
                    Vi.X += rt.DH;
                }
                else
                {
                    Vh.X -= rt.DH;
                    Vi.X -= rt.DH;
                }
            }
            else
            {
                if (Vi.CX > 0)
                {
                    Vh.X += rt.DI;
                    Vi.X += rt.DI;
                }
                else
                {
                    Vh.X -= rt.DI;
                    Vi.X -= rt.DI;
                }
            }

            if (MathUtility.Equal(Vh.CX, 0, 0.01) == false)
            {
                if (Vi.CY > 0)
                {
                    Vh.Y += rt.DI;
                    Vi.Y += rt.DI;
                }
                else
                {
                    Vh.Y -= rt.DI;
                    Vi.Y -= rt.DI;
                }
            }
            else
            {
                if (Vh.CY > 0)
                {
                    Vh.Y += rt.DH;
                    Vi.Y += rt.DH;
                }
                else
                {
                    Vh.Y -= rt.DH;
                    Vi.Y -= rt.DH;
                }
            }

            if (MathUtility.EQ(Vh.X, 0, 0.01)) Vh.X = 0;
            if (MathUtility.EQ(Vi.X, 0, 0.01)) Vi.X = 0;
            if (MathUtility.EQ(Vh.Y, 0, 0.01)) Vh.Y = 0;
            if (MathUtility.EQ(Vi.Y, 0, 0.01)) Vi.Y = 0;

            if (rt.Rot90 > 0)
            {
                Vi.Rotate(90);
                Vh.Rotate(90);
            }

            // A mirror negates only the component that is not near zero, so an axis lying along X
            // or Y is reversed.
            if (rt.IMirror > 0)
            {
                if (MathUtility.Equal(Vi.CX, 0, 0.01) == false)
                    Vi.CX = -Vi.CX;
                else
                    Vi.CY = -Vi.CY;
            }

            if (rt.HMirror > 0)
            {
                if (MathUtility.Equal(Vh.CX, 0, 0.01) == false)
                    Vh.CX = -Vh.CX;
                else
                    Vh.CY = -Vh.CY;
            }

            Ox = Vi.X;
            Oy = Vi.Y;
            Vh.GetVertex(ref Hx, ref Hy);
            Vi.GetVertex(ref Ix, ref Iy);

            if (MathUtility.EQ(Hx, 0, 0.01)) Hx = 0;
            if (MathUtility.EQ(Hy, 0, 0.01)) Hy = 0;
            if (MathUtility.EQ(Ix, 0, 0.01)) Ix = 0;
            if (MathUtility.EQ(Iy, 0, 0.01)) Iy = 0;
        }

        /// <summary>
        /// Works on a copy, so this frame is left unchanged; the result goes into globrt.
        /// </summary>
        public void RelativeToGlobalRotoTras(
                                                ROTOTRAS refrt,
                                                ROTOTRAS rotrt,
                                                ref ROTOTRAS globrt
                                                )
        {
            TCoordinateSystem RefCS = new TCoordinateSystem();
            TCoordinateSystem rCS = new TCoordinateSystem();
            TCoordinateSystem tempCS = new TCoordinateSystem();
            ROTOTRAS temprt = new ROTOTRAS();

            tempCS.Ox = Ox;
            tempCS.Oy = Oy;
            tempCS.Hx = Hx;
            tempCS.Hy = Hy;
            tempCS.Ix = Ix;
            tempCS.Iy = Iy;

            // Both records are applied to the default unit frame, so refrt and rotrt are read as
            // placements of that frame.
            RefCS.RotoTras(refrt);
            rCS.RotoTras(rotrt);
            // temprt expresses rotrt relative to the refrt frame, so it has to be measured before
            // the copy is moved by it. The moved copy is then measured against the global axes.
            rCS.GetRotoTras(ref temprt, RefCS);
            tempCS.RotoTras(temprt);
            tempCS.GetRotoTras(ref globrt, null);

        }
    }
}
