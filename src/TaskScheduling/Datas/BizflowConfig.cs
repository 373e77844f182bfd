/*
 * Configuration record whose only member is a Guid Id key.
 */
using System;

namespace Ixlezo.TaskScheduling.Datas;

public class BizflowConfig
{
    public Guid Id { get; set; }
}
