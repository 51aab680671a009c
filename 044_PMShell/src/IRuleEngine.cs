using System.Collections.Generic;

namespace PMShell
{
    /// <summary>
    /// The engine that evaluates the venue's logic statements on a timer; the venue file saves and
    /// restores its statements.
    /// </summary>
    public interface IRuleEngine
    {
        List<LogicStatement> RuleStatements { get; }

        bool HasRuleStatements { get; }

        bool Shutdown { get; set; }

        void SetRuleStatements(List<LogicStatement> logicStatements);

        bool Evaluate();

        void Clear();
    }
}
