using System.Collections.Generic;
using com.cyrodor.Access.Models;

namespace com.cyrodor.Access.BL.Managers.SensorConfiguration
{
    /// <summary>
    /// The card the app presents to a reader for one configuration exchange: the reader and the
    /// configuration type it is sent for, its card type, the commands (hex) sent one after the
    /// other, the answers expected to them and the time the reader is given to answer each one.
    /// FramingExchanger.sendCommand sends it.
    /// </summary>
    public class Card
    {
        /// <summary>
        /// The time given to each answer when no watchdog time is set.
        /// </summary>
        public const int DEFAULT_ANSWER_TIME_MS = 1000;

        public string Identifier { get; private set; }
        public string Uuid { get; private set; }
        public Reader Reader { get; private set; }
        public ReaderConfigType ConfigType { get; private set; }
        public int CardType { get; private set; }
        public int WatchDogTimeMilisecond { get; private set; } = DEFAULT_ANSWER_TIME_MS;
        public IList<string> Commands { get; private set; } = new List<string>();
        public IList<string> ExpectedResponses { get; private set; } = new List<string>();

        public Card(string identifier, string uuid)
        {
            this.Identifier = identifier;
            this.Uuid = uuid;
        }

        public void setReader(Reader reader, ReaderConfigType configType)
        {
            this.Reader = reader;
            this.ConfigType = configType;
        }

        public void setCardType(int cardType)
        {
            this.CardType = cardType;
        }

        public void setWatchDogTimeMilisecond(int watchDogTimeMilisecond)
        {
            this.WatchDogTimeMilisecond = watchDogTimeMilisecond;
        }

        public void setCommand(string command)
        {
            this.Commands = new List<string> { command };
        }

        public void setCommands(IList<string> commands)
        {
            this.Commands = new List<string>(commands);
        }

        public void setCommandExpectedResponses(IList<string> expectedResponses)
        {
            this.ExpectedResponses = new List<string>(expectedResponses);
        }

        /// <summary>
        /// The answer expected to the command at index (hex), or null when none is expected.
        /// </summary>
        public string getExpectedResponse(int index)
        {
            return index < ExpectedResponses.Count ? ExpectedResponses[index] : null;
        }
    }
}
