// Stand-in for the push notification plug-in's class, holding the log levels that
// OneSignalPlatform names.
public class OneSignal
{
    public enum LOG_LEVEL { NONE, ERROR, WARN, INFO, DEBUG }
}
