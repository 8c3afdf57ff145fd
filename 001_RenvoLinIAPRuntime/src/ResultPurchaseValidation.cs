using System;

namespace RenvoLin.IAP.Runtime
{
    /// <summary>
    /// The validation server's verdict on a receipt, as it answers it in JSON ({"result":"Valid"}); the named
    /// verdicts compare equal to a parsed answer that carries the same result.
    /// </summary>
    [Serializable]
    public class ResultPurchaseValidation
    {
        public static readonly ResultPurchaseValidation Valid = new ResultPurchaseValidation { result = nameof(Valid) };
        public static readonly ResultPurchaseValidation NotValid = new ResultPurchaseValidation { result = nameof(NotValid) };
        public static readonly ResultPurchaseValidation CantValidate = new ResultPurchaseValidation { result = nameof(CantValidate) };

        public string result;

        public static bool operator ==(ResultPurchaseValidation a, ResultPurchaseValidation b)
            => ReferenceEquals(a, b) || !ReferenceEquals(a, null) && !ReferenceEquals(b, null) && a.result == b.result;

        public static bool operator !=(ResultPurchaseValidation a, ResultPurchaseValidation b) => !(a == b);

        public override bool Equals(object obj) => obj is ResultPurchaseValidation other && this == other;

        public override int GetHashCode() => result?.GetHashCode() ?? 0;

        public override string ToString() => result;
    }
}
