/*
 * Result holder with a success flag, a DataSet, a string and a message. Each SetValue overload
 * sets the flag, the message and one of the two payload members.
 */
using System.Data;

namespace GarbeRix.BOJ
{
    public class clsObjetRetour
    {
        public bool OR_BOOLEEN { get; set; }
        public DataSet OR_DATASET { get; set; }
        public string OR_STRING { get; set; }
        public string OR_MESSAGE { get; set; }

        /// <summary>
        /// Leaves OR_STRING as it was.
        /// </summary>
        public void SetValue(bool vppBooleen, DataSet vppDataSet, string vppMessage)
        {
            OR_BOOLEEN = vppBooleen;
            OR_DATASET = vppDataSet;
            OR_MESSAGE = vppMessage;
        }

        /// <summary>
        /// Leaves OR_DATASET as it was. A bare null as the second argument matches both overloads
        /// and does not compile unless it is cast.
        /// </summary>
        public void SetValue(bool vppBooleen, string vppString, string vppMessage)
        {
            OR_BOOLEEN = vppBooleen;
            OR_STRING = vppString;
            OR_MESSAGE = vppMessage;
        }
    }
}
