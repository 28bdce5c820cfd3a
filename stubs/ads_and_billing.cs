// Stand-in for the ads and in-app billing service (the object tagged ads_obj). It shows no ad and
// answers every purchase unpaid; nothing here can make a purchase go through.
using UnityEngine;

public class ads_and_billing : MonoBehaviour
{
    public void start_ad()
    {
        Debug.Log("ads: no ad service here, no ad shown");
    }

    // No purchase is ever paid, so the store's callback object is never called back.
    public void get_callback_gameobject(GameObject obj)
    {
    }

    public void get_values_of_coins()
    {
    }

    public void buy_remove_ads() { refuse("remove_ads"); }
    public void buy_cash_pack_1() { refuse("cash_pack_1"); }
    public void buy_cash_pack_2() { refuse("cash_pack_2"); }
    public void buy_cash_pack_3() { refuse("cash_pack_3"); }
    public void buy_cash_pack_4() { refuse("cash_pack_4"); }
    public void buy_cash_pack_5() { refuse("cash_pack_5"); }

    void refuse(string product)
    {
        Debug.Log("billing: " + product + " not paid, purchase refused");
    }
}
