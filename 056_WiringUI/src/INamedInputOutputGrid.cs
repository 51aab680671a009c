/*
 * Grid of numbered inputs and outputs, with expected counts and a name for each.
 */
namespace WiringUI
{
    public interface INamedInputOutputGrid
    {
        int ExpectedInputs { get; }
        int ExpectedOutputs { get; }

        string GetNameOfInput(int input);
        string GetNameOfOutput(int output);
    }
}
