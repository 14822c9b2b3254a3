/*
 * Holds the requested delivery period's start and end as epoch-seconds text set by
 * dkBDocsOrder.SetFromUBL.
 */
namespace BelnoVik
{
    public class dkDelivery : IdkDelivery
    {
        public string ReqDelPerStartDt;
        public string ReqDelPerEndDt;
        public string GetReqDelPerStartDt() { return ReqDelPerStartDt; }
        public string GetReqDelPerEndDt() { return ReqDelPerEndDt; }
        public dkDelivery() { }
    }
}
