namespace com.cyrodor.Access.Models
{
    /// <summary>
    /// What the secure configuration pipeline does after a handler: go on with the next one, end
    /// because the work is done, or stop on an error.
    /// </summary>
    public enum ResultAction
    {
        PIPELINE_CONTINUE,
        PIPELINE_FINISH,
        PIPELINE_STOP
    }

    /// <summary>
    /// The pipeline's decision carried by a ConfigResult; a new result has finished.
    /// </summary>
    public class ConfigResultContent
    {
        public ResultAction action { get; set; } = ResultAction.PIPELINE_FINISH;
    }
}
