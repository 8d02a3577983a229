using DALNOVAN.CmdInterface;

namespace DALNOVAN.Evaluation
{
    /// <summary>
    /// Turns the reply to a sent command into a read parameter; a configurator collects each
    /// Param for which Parse returned true.
    /// </summary>
    public interface IXC4ParamEvaluator
    {
        bool Parse(string cmd, string response);
        XC4ReadParam Param { get; }
    }
}
