/*
 * Result record consisting solely of a Guid Id key property.
 */
using System;

namespace Ixlezo.TaskScheduling.Datas;

public class SamplePreparationResult
{
    public Guid Id { get; set; }
}
