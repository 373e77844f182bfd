/*
 * Task keyed by a string Id of at most 32 characters; the tests expect an insert without
 * SampleCode to be rejected.
 */
using System;

namespace Ixlezo.TaskScheduling.Tasks;

public class SamplePreparationTask
{
    public string Id { get; set; }

    public string SampleCode { get; set; }

    public DateTime TaskAssgnTime { get; set; }

    public string SampeWay { get; set; }

    public string ExecStas { get; set; }
}
