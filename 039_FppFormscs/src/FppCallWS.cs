using JaldaZa.Com;

namespace FppCallWS
{
    /// <summary>
    /// The web services the job panel can call.
    /// </summary>
    public enum FppWSType
    {
        Anfit
    }

    /// <summary>
    /// Client of an outside web service for one job. The ANFIT label service is the one the CE
    /// documents window already calls (JaldaZa.Com.BoCommand.SendRequestToAnfit): the job's items
    /// go to the address in FppDb.Ini GENERAL/ANFIT_URL, and the label it answers is stored on the
    /// job and returned.
    /// </summary>
    public class FppCallWS
    {
        private readonly FppWSType _wsType;

        public FppCallWS(FppWSType wsType)
        {
            _wsType = wsType;
        }

        /// <summary>
        /// Labels joined with a vertical tab; empty sends every item of the job. Returns "" when no
        /// address is set or the call fails.
        /// </summary>
        public string UseWSCall_Anfit(string sJobName, string labels)
        {
            return new BoCommand(sJobName).SendRequestToAnfit(sJobName, labels);
        }
    }
}
