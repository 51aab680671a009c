/*
 * Application class for the PMTalvato program, with no members of its own.
 */
using System.Windows;

namespace PMTalvato
{
    public class App : Application
    {
    }
}
