/*
 * Declares two observer-pattern contracts: a subject that registers, removes and notifies
 * observers, and an observer that receives string messages through Update.
 */
namespace DeviceManager.Classes
{
    /// <summary>
    /// Customer side of the BroadcastCenter.
    /// </summary>
    public interface IObserver
    {
        void Update(string pMessage);
    }

    public interface ISubject
    {
        void RegisterObserver(IObserver pObserver);
        void RemoveObserver(IObserver pObserver);
        void notifyObservers(string pContent);
    }
}
