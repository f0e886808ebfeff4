// Stand-in for Unity UI Extensions' HorizontalScrollSnap (UnityEngine.UI.Extensions, a Unity
// plug-in): pages are the children added to it; going to a page raises
// OnSelectionPageChangedEvent, and the next and previous buttons show only where there is a page.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI.Extensions
{
    public class HorizontalScrollSnap : MonoBehaviour
    {
        public class SelectionPageChangedEvent : UnityEvent<int>
        {
        }

        public int StartingScreen;
        public GameObject NextButton;
        public GameObject PrevButton;
        private readonly SelectionPageChangedEvent pageChanged = new SelectionPageChangedEvent();
        private readonly List<GameObject> pages = new List<GameObject>();
        private int currentPage;

        public SelectionPageChangedEvent OnSelectionPageChangedEvent
        {
            get { return pageChanged; }
        }

        public int CurrentPage
        {
            get { return currentPage; }
        }

        private void Start()
        {
            if (NextButton != null && NextButton.GetComponent<Button>() != null)
                NextButton.GetComponent<Button>().onClick.AddListener(NextScreen);
            if (PrevButton != null && PrevButton.GetComponent<Button>() != null)
                PrevButton.GetComponent<Button>().onClick.AddListener(PreviousScreen);
            GoToScreen(StartingScreen);
        }

        public void AddChild(GameObject child)
        {
            // The child is only listed; Unity UI Extensions moves it under the scroll's content.
            pages.Add(child);
            UpdateButton();
        }

        public void NextScreen()
        {
            if (currentPage < pages.Count - 1)
                GoToScreen(currentPage + 1);
        }

        public void PreviousScreen()
        {
            if (currentPage > 0)
                GoToScreen(currentPage - 1);
        }

        public void GoToScreen(int screenIndex)
        {
            if (screenIndex < 0 || screenIndex >= pages.Count)
                return;
            currentPage = screenIndex;
            UpdateButton();
            pageChanged.Invoke(screenIndex);
        }

        public void UpdateButton()
        {
            if (NextButton != null)
                NextButton.SetActive(currentPage < pages.Count - 1);
            if (PrevButton != null)
                PrevButton.SetActive(currentPage > 0);
        }
    }
}
