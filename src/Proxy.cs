/*
 * Defines the serializable ad entry and the remote service contract, and provides a WCF client
 * whose members pass each call straight through ClientBase's Channel to the service.
 */
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace ValdeNo
{
    /// <summary>
    /// 一条广告：显示的文字和点击打开的地址
    /// </summary>
    [DataContract]
    public class Admode
    {
        /// <summary>
        /// DataMember marks the property for serialization by the data contract serializer, so Text
        /// and URL travel over the wire.
        /// </summary>
        [DataMember]
        public string Text { get; set; }

        [DataMember]
        public string URL { get; set; }
    }

    /// <summary>
    /// 远程服务接口：AL 返回广告列表，U 返回最新版本号
    /// </summary>
    [ServiceContract]
    public interface IDomainService
    {
        [OperationContract]
        Admode[] AL();

        [OperationContract]
        string U(string v, string k);
    }

    /// <summary>
    /// WCF 客户端，ProxyFactory 按绑定和地址创建
    /// </summary>
    public class Proxy : ClientBase<IDomainService>, IDomainService
    {
        /// <summary>
        /// The caller supplies both the binding and the endpoint address; nothing here configures
        /// them.
        /// </summary>
        public Proxy(Binding binding, EndpointAddress remoteAddress)
            : base(binding, remoteAddress)
        {
        }

        public Admode[] AL()
        {
            // Channel is the typed proxy created by ClientBase, so this call goes to the remote
            // service.
            return Channel.AL();
        }

        public string U(string v, string k)
        {
            return Channel.U(v, k);
        }
    }
}
