// Stands in for the platform's billing service, which is not rebuilt: it answers unpaid and never
// calls onPaid. Only a test's own call may set paid.
public class BillingStandIn : IGamePay
{
    /// <summary>The code last asked for.</summary>
    public string asked;
    public bool paid;

    public override void pay(string code, System.Action onPaid)
    {
        asked = code;
        if (paid)
        {
            onPaid();
        }
    }
}
