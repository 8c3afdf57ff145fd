/*
 * Serializable purchase record with device, product, version, platform, receipt and currency, plus
 * price as text and number; with no access modifier it is internal to its assembly.
 */
using System;

[Serializable]
class Purchase {
    public string deviceID;
    public string product;
    public string version;
    public string price;
    public string platform;
    public string af;
    public string receipt;
    public string currency;
    public double numPrice;
}
