/*
 * Four hint categories, numbered from 0 in declaration order.
 */
namespace FenriVo.HelpSystems
{
    public enum HintType
    {
        HidableHint
    , Hint
    , Constraint
    , Error
    }
}
