/// <summary>
/// 支付入口: the platform's billing service, handed in as _user when the platform's SDK is set up.
/// </summary>
public abstract class IGamePay
{
    public static IGamePay _user;

    /// <summary>
    /// Buys the item with that code; onPaid runs only when the purchase went through.
    /// </summary>
    public abstract void pay(string code, System.Action onPaid);
}
