/*
 * Delegate for handlers told which rack template replaced another one.
 */
namespace TELTANEX.VALRIBEX.Storage
{
    public delegate void TemplateReplacedEvent(Interfaces.IRackTemplate oldTemplate, Interfaces.IRackTemplate newTemplate);
}
