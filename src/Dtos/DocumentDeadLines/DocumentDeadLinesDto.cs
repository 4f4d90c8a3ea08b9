/*
 * A term in API form: id, label, deadline, and notice period as a TimeSpan.
 */
using System;

namespace Telnorex.CoffreFort.Dtos.DocumentDeadLines;

public class DocumentDeadLinesDto
{
    public int Id { get; set; }
    public string Label { get; set; }
    public DateTime DeadLine { get; set; }
    public TimeSpan NoticePerdiod { get; set; }
}
