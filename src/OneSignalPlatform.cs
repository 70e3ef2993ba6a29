// Purpose of this interface is to make sure we add a reference to all native functions to be called while working in Unity.
// Load this into the Unity Editor to get full support for xcode auto completion.
public interface OneSignalPlatform {
    void SetLogLevel(OneSignal.LOG_LEVEL logLevel, OneSignal.LOG_LEVEL visualLevel);
    
    void RegisterForPushNotifications();
    
    void SendTag(string tagName, string tagValue);

    void SendTags(System.Collections.Generic.IDictionary<string, string> tags);

    /// <summary>
    /// GetTags and IdsAvailable return nothing, so their results must reach the caller some other
    /// way than a return value.
    /// </summary>
    void GetTags();

    void DeleteTag(string key);

    void DeleteTags(System.Collections.Generic.IList<string> keys);

    void IdsAvailable();

    void SetSubscription(bool enable);
    
    void PostNotification(System.Collections.Generic.Dictionary<string, object> data);

    void SyncHashedEmail(string email);
    
    void PromptLocation();
}
