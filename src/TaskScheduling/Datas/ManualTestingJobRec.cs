/*
 * Job record defined only by a Guid identifier property for now.
 */
using System;

namespace Ixlezo.TaskScheduling.Datas;

public class ManualTestingJobRec
{
    public Guid Id { get; set; }
}
