/*
 * Topic record whose single property is its Guid Id key.
 */
using System;

namespace Ixlezo.TaskScheduling.Datas;

public class EventMsgTopic
{
    public Guid Id { get; set; }
}
