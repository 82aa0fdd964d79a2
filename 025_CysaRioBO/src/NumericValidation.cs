namespace WPFUtilities.Validations
{
    /// <summary>
    /// Checks of numeric text used by the business objects.
    /// </summary>
    public static class NumericValidation
    {
        /// <summary>
        /// True when text is a whole number, which is then returned in value.
        /// </summary>
        public static bool isNumericInt(string text, ref int value)
        {
            return int.TryParse(text, out value);
        }
    }
}
