/*
 * Contract each per-suffix whois reply parser implements, returning a WhoisMode.
 */
namespace ValdeNo
{
    /// <summary>
    /// 一个whois服务器的返回解析：返回null表示没有识别，需要重新查询。
    /// </summary>
    public interface WhoisServerMode
    {
        WhoisMode Start(string WhoisFieldData);
    }
}
