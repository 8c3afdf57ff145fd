/*
 * Serializable purchase response: transaction ID plus the dublicate and sandbox flags.
 */
using System;

[Serializable]
public class PurchaseResponse
{
    public string transactionID;
    public bool dublicate;
    public bool sandbox;
}
