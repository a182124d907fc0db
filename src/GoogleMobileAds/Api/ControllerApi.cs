using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api {
    public enum Gender {
        // Gender is unknown.
        Unknown = 0,

        // Gender is male.
        Male = 1,

        // Gender is female.
        Female = 2
    }

    /// <summary>
    /// Represents a finished in-app purchase; FinishPurchase is called with the product's id.
    /// </summary>
    public interface IInAppPurchaseResult {
        void FinishPurchase();

        string ProductId {get;}
    }

    /// <summary>
    /// Receives purchase results and checks purchase validity by SKU.
    /// </summary>
    public interface IInAppPurchaseHandler {
        void OnInAppPurchaseFinished(IInAppPurchaseResult result);
        bool IsValidPurchase(string sku);

        string AndroidPublicKey {get;}
    }

    /// <summary>
    /// These integer values are explicit, so the numbers each name maps to stay fixed even if the
    /// names are reordered.
    /// </summary>
    public enum AdPosition {
        // Banner is positioned at the top of the screen.
        Top = 0,

        // Banner is positioned at the bottom of the screen.
        Bottom = 1,

        // Banner is positioned at the top left of the screen.
        TopLeft = 2,

        // Banner is positioned at the top right of the screen.
        TopRight = 3,

        // Banner is positioned at the bottom left of the screen.
        BottomLeft = 4,

        // Banner is positioned at the bottom right of the screen.
        BottomRight = 5
    }
}
