/*
 * Operation record that has only a Guid Id key declared.
 */
using System;

namespace Ixlezo.TaskScheduling.Datas;

public class ZYOperateRecord
{
    public Guid Id { get; set; }
}
