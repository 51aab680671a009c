namespace VALVAVEL.telvero.Common
{
    /// <summary>Told before a wizard moves to another page; a handler may stop the move.</summary>
    public delegate void WizardEventHandler(object sender, WizardEventArgs e);

    /// <summary>Told after a wizard moved to another page.</summary>
    public delegate void PageChangedEventHandler(object sender, PageChangedEventArgs e);
}
