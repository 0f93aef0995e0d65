/*
 * Report record for one sense input of a test, linked by TestId, giving its channel, label,
 * connection, condition, jumpers, delay and duration as text.
 */
using System;

namespace Obsaro.F6.Reporting.Services.Data
{
    public  class TestSense: TestDataBase
    {
        public int Id { get; set; }
        public int TestId { get; set; }
        public string Type { get; set; }
        public string Delay { get; set; }
        public string Duration { get; set; }
        public string ChannelId { get; set; }
        public string Label { get; set; }
        public string Name { get; set; }
        public string Connection { get; set; }
        public string Condition { get; set; }
        public string Jumpers { get; set; }
    }    
}
