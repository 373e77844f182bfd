/*
 * Same fields as SampleTestTask, but BottomCode is mapped as not nullable, so the database refuses
 * a row without one.
 */
using System;

namespace Ixlezo.TaskScheduling.Tasks;

public class StandardTestTask
{
    public int Id { get; set; }

    public string SampleCode { get; set; }

    public string TestCode { get; set; }

    public string BottomCode { get; set; }

    public string Sampletype { get; set; }

    public DateTime TaskAssgnTime { get; set; }

    public DateTime LastOperTime { get; set; }

    public string ExecStas { get; set; }
}
