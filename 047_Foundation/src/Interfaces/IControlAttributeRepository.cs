namespace Foundation.Interfaces
{
    /// <summary>
    /// Collects the controls the product plug-ins offer (the panel designer's toolbox); told when
    /// all have been added.
    /// </summary>
    public interface IControlAttributeRepository
    {
        void AddControl(IControlAttributeInfo info);

        void ControlAddingComplete();
    }
}
