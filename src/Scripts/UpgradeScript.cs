/*
 * Drives a tower's upgrade panel. The upgrade, downgrade and sell buttons found among its children
 * are shown according to stage and labelled with energy amounts read from the tower prefabs, and
 * their handlers swap or remove the tower. Each handler changes stage and sets changedStage, and
 * the next Update rebuilds the buttons and costs. Stage 0 destroys both the tower and this panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpgradeScript : MonoBehaviour
{

    public towerScript towerActual;
    public int stage = 1;

    bool changedStage = false;
    Button[] buttons;

    int energyUp;
    int energyDown;
    int energySell;

    void Awake()
    {
        // Collected in Awake, before Start hides the children, because GetComponentsInChildren
        // skips inactive objects by default. Indices 0, 1 and 2 are used as upgrade, downgrade and
        // sell.
        buttons = transform.GetComponentsInChildren<Button>();
    }

    private void Start()
    {
        ChangeStage();
        SetActiveChildrens(false);
    }
    public void SetActiveChildrens(bool isActive)
    {
        foreach (Transform child in transform)
        {
            child.gameObject.SetActive(isActive);
        }
        if (isActive)
        {
            ChangeStage();
        }
    }
    void ChangeStage()
    {
        //Desativa os botões conforme o estágio da torre.
        buttons[0].gameObject.SetActive(stage < 3);
        // Stage 1 shows upgrade and sell, stage 2 shows upgrade and downgrade, and stage 3 shows
        // only downgrade.
        buttons[1].gameObject.SetActive(stage > 1);
        buttons[2].gameObject.SetActive(stage == 1);

        SetCostUpDowngradeUI();
        changedStage = false;
    }

    void SetCostUpDowngradeUI()
    {
        if (towerActual.upgrade != null)
        {
            energyUp = SetCostText(buttons[0].gameObject, towerActual.upgrade, 1.0f);
        }
        if (towerActual.downgrade != null)
        {
            // The refund is half the downgrade prefab's energy, truncated, so 75 gives 37.
            energyDown = SetCostText(buttons[1].gameObject, towerActual.downgrade, 0.5f);
        }
        energySell = SetCostText(buttons[2].gameObject, towerActual.gameObject, 0.5f);
    }
    private int SetCostText(GameObject objButt, GameObject tower, float multiple)
    {
        // A hidden button yields 0, so its stored cost or refund becomes 0.
        if (objButt.activeInHierarchy)
        {
            int value = (int)(tower.GetComponent<towerScript>().energy * multiple);
            objButt.GetComponentInChildren<Text>().text = value.ToString();
            return value;
        }
        return 0;
    }

    void Update()
    {
        if (stage == 0)
        {
            Destroy(towerActual.gameObject);
            // Reached after selling at stage 1.
            Destroy(gameObject);
        }
        if (changedStage)
        {
            ChangeStage();
        }

        if (buttons[0].gameObject.activeInHierarchy)
        {
            // Red marks an upgrade the player cannot afford.
            buttons[0].GetComponent<Image>().color = gameManager.gm.playerEnergy < energyUp ? Color.red : Color.white;
        }
    }

    public void OnUpgrade()
    {
        if (energyUp <= gameManager.gm.playerEnergy)
        {
            gameManager.gm.playerEnergy -= energyUp;
            GameObject newTower = Instantiate(towerActual.upgrade, towerActual.transform.position, towerActual.transform.rotation);
            Destroy(towerActual.gameObject);
            towerActual = newTower.GetComponent<towerScript>();
            stage++;
            changedStage = true;
        }
    }
    public void OnDowngrade()
    {
        gameManager.gm.playerEnergy += energyDown;

        GameObject newTower = Instantiate(towerActual.downgrade, towerActual.transform.position, towerActual.transform.rotation);
        Destroy(towerActual.gameObject);
        towerActual = newTower.GetComponent<towerScript>();
        stage--;
        changedStage = true;
    }
    public void OnSell()
    {
        gameManager.gm.playerEnergy += energySell;
        // Selling at stage 1 drops stage to 0, which Update then handles.
        stage--;
        changedStage = true;
    }
}
