using UnityEngine;

/// <summary>
/// Payment method codes held as int constants.
/// </summary>
public class PAY_METHOD {
    /// <summary>
    /// 短信支付
    /// </summary>
    public const int SMS = 1;
    /// <summary>
    /// 三方支付
    /// </summary>
    public const int SDK = 2;

}
