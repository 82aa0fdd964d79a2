namespace BrareRel
{
/// <summary>
/// Kind of profile correction: the five series corrections (riporto, sotto zoccolo, distanziale,
/// pressore, cartellina) and RULE. NONE means no kind selected.
/// </summary>
public enum ElementType
{
	NONE = 0,
	RIPORTO,
	SOTTO_ZOCCOLO,
	DISTANZIALE,
	PRESSORE,
	CARTELLINA,
	RULE
}
}
