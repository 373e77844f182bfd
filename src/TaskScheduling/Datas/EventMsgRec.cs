/*
 * Message record declared with nothing beyond a Guid key property.
 */
using System;

namespace Ixlezo.TaskScheduling.Datas;

public class EventMsgRec
{
    public Guid Id { get; set; }
}
