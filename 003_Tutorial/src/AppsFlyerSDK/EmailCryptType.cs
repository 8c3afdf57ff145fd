/*
 * Two ways to treat an email value: left as is, or hashed with SHA-256.
 */
namespace AppsFlyerSDK {
    public enum EmailCryptType{EmailCryptTypeNone,EmailCryptTypeSHA256}
}
