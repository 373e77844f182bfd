/*
 * Record type holding nothing but a Guid identifier as its key.
 */
using System;

namespace Ixlezo.TaskScheduling.Datas;

public class AutoSamplingCondition
{
    public Guid Id { get; set; }
}
