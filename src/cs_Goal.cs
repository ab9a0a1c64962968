/*
 * Counts a lap when the Player enters with every listed checkpoint set, then clears them all so
 * the next lap must pass each again.
 */
using UnityEngine;

public class cs_Goal : MonoBehaviour {

    public cs_Checkpoint[] cs_checkpoint;
    public cs_UI cs_ui;

    private void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Player" && bo_AllChecked()){
            cs_ui.void_AddRapCount();
        }
    }

    bool bo_AllChecked()
    {
        for (int cnt = 0; cnt < cs_checkpoint.Length; cnt++){
            if(cs_checkpoint[cnt].bo_Check == false){
                return false;
            }
        }

        // Resets happen only after all have passed; with an empty list every entry counts as a
        // lap.
        for (int cnt = 0; cnt < cs_checkpoint.Length; cnt++)
        {
            cs_checkpoint[cnt].void_Reset();
        }
        return true;
    }
}
