/*
 * Summary of a group's selection: all, some or none of its members selected.
 */
namespace WiringUI
{
    public enum GroupSelectionStates
    {
        AllSelected, SomeSelected, NoneSelected
    }
}
