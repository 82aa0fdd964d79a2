using System;
using System.Collections.Generic;
using CysaRio.Model;

namespace ReadPrmLib
{
    /// <summary>
    /// Corner code of an IRD "#Angle n:v" rule: how the banded strip of an edge ends at the corner
    /// (Left moves the edge end, Centered offsets only the parallel, Right meets the next strip).
    /// </summary>
    public enum AngleVertexValue
    {
        Right = 1,
        Centered = 2,
        Left = 3
    }

    /// <summary>
    /// A variable of a PRM script with its value.
    /// </summary>
    public struct PRM_VAR_DATA
    {
        public string Name;
        public double Value;

        public PRM_VAR_DATA(string name, double value)
        {
            Name = name;
            Value = value;
        }
    }

    /// <summary>
    /// An OPTIONS block of a PRM script: its name and the choices whose condition solved,
    /// each with the condition's value and the name of the PRM it selects.
    /// </summary>
    public struct OPTIONS_DATA
    {
        public string Name;
        public double[] Condition;
        public string[] PRMName;

        public OPTIONS_DATA(string name)
        {
            Name = name;
            Condition = new double[0];
            PRMName = new string[0];
        }

        public void AddOption(double condition, string prmName)
        {
            Array.Resize(ref Condition, Condition.Length + 1);
            Array.Resize(ref PRMName, PRMName.Length + 1);
            Condition[Condition.Length - 1] = condition;
            PRMName[PRMName.Length - 1] = prmName;
        }
    }

    /// <summary>
    /// The scale and window of a drawing, copied into the entities list before a PRM is drawn.
    /// </summary>
    public struct SCALING_DATA
    {
        public double pixel;
        public double x0;
        public double y0;
        public double xlim;
        public double ylim;
    }

    /// <summary>
    /// Writes the rules of an IRD: the inverse of ReadIRDClass.GetRulesFromFile
    /// ("#Edge B|L|T|R:Y|N", "#Angle n:v" with n from 1).
    /// </summary>
    public static class WriteIRDClass
    {
        private static readonly string[] Sides = { "B", "L", "T", "R" };

        public static string[] WriteIrdRules(Ird ird)
        {
            List<string> lines = new List<string>();
            if (ird.Edges != null)
            {
                for (int i = 0; i < ird.Edges.Length && i < Sides.Length; i++)
                {
                    lines.Add("#Edge " + Sides[i] + ":" + (ird.Edges[i] == 1 ? "Y" : "N"));
                }
            }
            if (ird.Angles != null)
            {
                for (int i = 0; i < ird.Angles.Length; i++)
                {
                    lines.Add("#Angle " + (i + 1) + ":" + ird.Angles[i]);
                }
            }
            return lines.ToArray();
        }
    }
}

namespace cad
{
    /// <summary>
    /// Line types of the drawing commands; Seg is the plain segment (TentitiesList style 0, solid).
    /// </summary>
    public static class CADCommon
    {
        public static class TLike
        {
            public const int Seg = 0;
        }
    }
}
