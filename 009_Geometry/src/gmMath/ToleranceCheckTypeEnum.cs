namespace Geometry.gmMath
{
    /// <summary>
    /// Kind of comparison made under a tolerance between a and b.
    /// </summary>
    public enum ToleranceCheckTypeEnum
    {
        /// <summary>
        /// a==b
        /// </summary>
        Equal,

        /// <summary>
        /// a!=b
        /// </summary>
        NotEqual,

        /// <summary>
        /// a&gt;b
        /// </summary>
        GreaterThan,

        /// <summary>
        /// a&gt;=b
        /// </summary>
        GreaterOrEqual,

        /// <summary>
        /// a&lt;b
        /// </summary>
        LessThan,

        /// <summary>
        /// a&lt;=b
        /// </summary>
        LessOrEqual
    };
}
