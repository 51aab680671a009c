/*
 * Gates a single run of the graph analysis: SetDoAnalysis(true) arms it, and the next
 * TriggerAnalysis resolves IEQGraphAnalysis from the IoC container, runs it and disarms it, so
 * later triggers do nothing until it is armed again; SetDoAnalysis(false) also disarms it.
 */
using Caliburn.Micro;
using PMComponents.Interfaces;


namespace PMComponents.ViewModels
{
    internal class EQGraphAnalysisMediator : IEQGraphAnalysisMediator
    {     

        public void SetDoAnalysis(bool value)
        {
            _state = value ? State.HasBeenOnline : State.Start;
        }

        public void TriggerAnalysis()
        {
            if (_state == State.HasBeenOnline)
            {
                IoC.Get<IEQGraphAnalysis>().DoItToIt();
                _state = State.HasDoneAnalysis;
            }
        }

        #region Private Interface
        private State _state = State.Start;
        #endregion Private Interface

        private enum State
        {
            Start,
            HasBeenOnline,
            HasDoneAnalysis
        }
    }
}
