using TELTANEX.VALRIBEX.Storage;
using Foundation.Interfaces;
using System.Windows;
using System.Windows.Media;
using PMComponents.ViewModels;
using Foundation;

namespace PMComponents.ViewModels
{
    /// <summary>
    /// Help define all the UI composition for the <see cref="IViewModel"/> 
    /// purpose of providing hints on how to draw/layout the various <see cref="IViewModel"/>
    /// </summary>
    public interface ISpeakerCellViewModel
    {
        // -3 for speakers, 0 for speaker array if array has 1 speaker
        double CircuitJumperOffset { get; }
        /// <summary>
        /// Margin of the centre cell, exposed next to the jumper offset so the view can position
        /// the cell without working out the layout itself.
        /// </summary>
        Thickness CenterCellMargin { get; }

        /// <summary>
        /// Whether the cell should draw 1st circuitry grid user control
        /// </summary>
        Visibility CircuitVisibility1 { get; }
        
        /// <summary>
        /// Whether the cell should draw 2nd circuitry grid user control
        /// </summary>
        Visibility CircuitVisibility2 { get; }
        
        /// <summary>
        /// Whether the cell has a shared 1st circuit
        /// </summary>
        bool HasSharedCircuit1 { get; }
        /// <summary>
        /// Whether the cell has a shared 2nd circuit
        /// </summary>
        bool HasSharedCircuit2 { get; }

        /// <summary>
        /// Whether the 1st circuiting button is clickable,
        /// </summary>
        bool CircuitingButtonToggle1 { get; }
        /// <summary>
        /// Whether the 2nd circuiting button is clickable,
        /// </summary>
        bool CircuitingButtonToggle2 { get; }

        /// <summary>
        /// Whether the cell should draw the 1st connector strokes and bars
        /// </summary>
        Visibility CircuitConnectorVisibility1 { get; }
        /// <summary>
        /// Whether the cell should draw the 2nd connector strokes and bars
        /// </summary>
        Visibility CircuitConnectorVisibility2 { get; }

        /// <summary>
        /// Whether the cell should draw the 1st bus strokes and bars
        /// </summary>
        Visibility CircuitBusVisibility1 { get; }
        /// <summary>
        /// Whether the cell should draw the 2nd bus strokes and bars
        /// </summary>
        Visibility CircuitBusVisibility2 { get; }

        /// <summary>
        /// Color of the 1st circuit connector
        /// </summary>
        Color CircuitConnectorColor1 { get; }
        /// <summary>
        /// Color of the 2nd circuit connector
        /// </summary>
        Color CircuitConnectorColor2 { get; }

        /// <summary>
        /// Color of the 1st circuit bus
        /// </summary>
        Color CircuitBusColor1 { get; }
        /// <summary>
        /// Color of the 2nd circuit bus
        /// </summary>
        Color CircuitBusColor2 { get; }

        /// <summary>
        /// Whether the 1st circuit has commit warning (in atrest mode), or being highlighted in an editing context (in editing mode)
        /// </summary>
        bool HasIllegalCircuitingConfiguration1 { get; }
        /// <summary>
        /// Whether the 2nd circuit has commit warning (in atrest mode), or being highlighted in an editing context (in editing mode)
        /// </summary>
        bool HasIllegalCircuitingConfiguration2 { get; }

        /// <summary>
        /// Whether the CowStudy's user control related to the regarding 
        /// circuit feature (circuit jumper in this case) is able to be clicked
        /// </summary>
        bool CircuitJumperEnabled1 { get; }
        /// <summary>
        /// Second-circuit twin of CircuitJumperEnabled1. Each "1" member has a "2" partner, and the
        /// two are read as a pair, so add or remove them together.
        /// </summary>
        bool CircuitJumperEnabled2 { get; }

        /// <summary>
        /// Circuit bus's thickness
        /// </summary>
        int BusStrokeThickness1 { get; }
        /// <summary>
        /// Thickness of the second circuit bus. It pairs with BusStrokeThickness1 under the same
        /// rule as the other numbered members.
        /// </summary>
        int BusStrokeThickness2 { get; }

        /// <summary>
        /// Whether column 0's speaker is active (whether column 0 exist)
        /// Also indicating whether should draw column 0's connector andViewbox in Atrest mode
        /// </summary>
        bool IsGsoeColumn0Visible { get; }

        /// <summary>
        /// Whether column 2's speaker is active (whether column 2 exist)
        /// Also indicating whether should draw column 2's connector and viewbox in Atrest mode
        /// </summary>
        bool IsGsoeColumn2Visible { get; }

        /// <summary>
        /// Whether column 0's speaker is around/being moused over
        /// </summary>
        bool IsGsoeColumn0Reserved { get; }

        /// <summary>
        /// Whether column 2's speaker is around/being moused over
        /// </summary>
        bool IsGsoeColumn2Reserved { get; }

        /// <summary>
        /// Geometry of the 1st circuit connector
        /// </summary>
        Geometry CircuitConnectorGeometry1 { get; }
        /// <summary>
        /// Geometry of the 2nd circuit connector
        /// </summary>
        Geometry CircuitConnectorGeometry2 { get; }
        /// <summary>
        /// Geometry of the 1st circuit bus
        /// </summary>
        Geometry CircuitBusGeometry1 { get; }
        /// <summary>
        /// Geometry of the 2nd circuit bus
        /// </summary>
        Geometry CircuitBusGeometry2 { get; }
    }
}
