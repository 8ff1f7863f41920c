/// <summary>
/// SDK回调消息类型,消息格式"类型;内容"(见SDKMessageHandle)
/// </summary>
public enum SDKMessageType
{
    /// <summary>
    /// The explicit values start at 1, so default(SDKMessageType), which is 0, matches no member.
    /// </summary>
    ON_CHANGE_NET_STATE = 1,
    ON_LOGIN = 2,
    ON_NOTIFICATION = 3,
    ON_GET_PHONE_INFO = 4,
    ON_LOGOUT = 5,
    ON_CHANGE_USER = 6,
    ON_CLICK_RETRY = 7,
}
