/*
 * Pairs a whois host name with the parser that reads its replies.
 */
namespace ValdeNo
{
    public class GetWhoisServer
    {
        public string WhoisServer { get; set; }
        public WhoisServerMode Mode;
    }
}
