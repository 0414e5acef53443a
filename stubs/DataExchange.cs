// Stand-in for the data exchange between platforms' servers (VALRELIO.Services.DataExchange), which can't be had:
// each message, as it is at the call, is appended with its host to DataExchange.log in the data directory.
using System;
using System.IO;
using Newtonsoft.Json;

namespace VALRELIO.Services.DataExchange
{
    public class DataExchangeMessage
    {
        public string OpType { get; set; }

        public long FromPlatformkeyID { get; set; }

        public long ToPlatformkeyID { get; set; }
    }

    public interface IDataExchangeSender
    {
        void SendMessageAsync(DataExchangeMessage message);

        void SendMessageAsync(DataExchangeMessage message, string host, object state);
    }

    public static class DataExchangeSenderFactory
    {
        public static IDataExchangeSender CreateSender()
        {
            return new LogSender();
        }

        private class LogSender : IDataExchangeSender
        {
            public void SendMessageAsync(DataExchangeMessage message)
            {
                SendMessageAsync(message, null, null);
            }

            public void SendMessageAsync(DataExchangeMessage message, string host, object state)
            {
                string log = Path.Combine((string)AppDomain.CurrentDomain.GetData("DataDirectory"), "DataExchange.log");
                File.AppendAllText(log, JsonConvert.SerializeObject(message) + " " + host + Environment.NewLine);
            }
        }
    }
}
