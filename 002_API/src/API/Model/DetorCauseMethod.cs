using System.Collections.Generic;

namespace API
{
    /// <summary>
    /// Cause of deterioration with its principles of remedial intervention
    /// </summary>
    public class DetorCauseMethod
    {
        public int ID { get; set; }

        public string MethodName { get; set; }

        public List<PrincipleMethod> PrincipleMethod { get; set; }
    }

    /// <summary>
    /// Principle of remedial intervention with its methods of rehabilitation/repair
    /// </summary>
    public class PrincipleMethod
    {
        public int ID { get; set; }

        public string MethodName { get; set; }

        public List<MethodExample> MethodExamples { get; set; }
    }

    /// <summary>
    /// Method of rehabilitation/repair
    /// </summary>
    public class MethodExample
    {
        public int ID { get; set; }

        public string Name { get; set; }
    }
}
