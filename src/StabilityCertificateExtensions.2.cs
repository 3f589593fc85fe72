/*
 * Maps each certificate level to a localization key for its display name rather than to display
 * text. Bronze, Silver, Gold and Platinum each have a key; any other value throws
 * ArgumentOutOfRangeException.
 */
using System;
using GarteVio.Models.StabilityCertificate;

public static class StabilityCertificateExtensions {
    public static string ToDisplayName(this StabilityCertificateLevel level) {
        switch (level) {
            case StabilityCertificateLevel.Bronze:
                return "config_edit_config_preloaded_bronze";
            case StabilityCertificateLevel.Silver:
                return "config_edit_config_preloaded_silver";
            case StabilityCertificateLevel.Gold:
                return "config_edit_config_preloaded_gold";
            case StabilityCertificateLevel.Platinum:
                return "config_edit_config_preloaded_platinum";
            default:
                throw new ArgumentOutOfRangeException(nameof(level), level, null);
        }
    }
}
