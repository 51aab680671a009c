/*
 * Tells whether a function state variable belongs to a node or to a parameter preset group.
 */
namespace TELTANEX.VALRIBEX.Storage
{
    public enum FSVOwnerType
    {
        Node = 0,
        ParameterPresetGroup,
    }
}
