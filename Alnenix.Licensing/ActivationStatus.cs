/*
 * Lifecycle states a stored registration can hold: trial, active or deactivated.
 */
namespace Alnenix.Licensing {
    public enum ActivationStatus {
        Trial,
        
        Active,
        
        Deactivated,
    }
}
