/*
 * Delegate for handlers told that a rack template was removed.
 */
namespace TELTANEX.VALRIBEX.Storage
{
    public delegate void TemplateRemovedEvent(Interfaces.IRackTemplate template);
}
