/*
 * A daily task's row in DailyTaskPanel: StartTaskUI's row, with its claim and go-to buttons sent to
 * DailyTaskManager.
 */
public class DailyTaskUI : StartTaskUI
{
    private DailyTaskData task;

    public void InitDailyTask(DailyTaskData data)
    {
        task = data;
        InitInfo(data);
    }

    void OnClickGetReward()
    {
        DailyTaskManager.Instance.DailyTaskGetReward(task);
        DailyTaskPanel.Instance.UpdateUI();
        UpdateUI();
    }

    void OnClickGoTo()
    {
        DailyTaskManager.Instance.DailyTaskGoTo(task);
    }
}
