/*
 * Node record with just a Guid key; tests insert it empty.
 */
using System;

namespace Ixlezo.TaskScheduling.Datas;

public class BizflowNode
{
    public Guid Id { get; set; }
}
