namespace VALVAVEL.telvero.UberRack.Editors
{
    /// <summary>How a gradient meter colours its bar: Fixed shows the gradient image in place, Dynamic floods the bar with the one colour of the current value, Static moves the gradient to start at the top of the bar.</summary>
    public enum GradientColorStyle
    {
        Dynamic,
        Fixed,
        Static
    }
}
