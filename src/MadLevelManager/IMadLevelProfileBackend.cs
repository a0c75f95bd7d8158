/*
 * Storage backend for named profiles: start, load and save string values, flush, and report
 * edit-mode support.
 */
using UnityEngine;

namespace MadLevelManager {
public interface IMadLevelProfileBackend {
    void Start();
    string LoadProfile(string profileName);
    void SaveProfile(string profileName, string value);
    void Flush();
    bool CanWorkInEditMode();
}

}
