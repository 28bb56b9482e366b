public class MainSceneManager : MainSceneManagerBase
{
}
