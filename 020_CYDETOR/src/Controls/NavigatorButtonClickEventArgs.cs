namespace CYDETOR.Controls
{
    /// <summary>
    /// Данные о нажатии клавиши на panelControlNavigator.
    /// </summary>
    public class NavigatorButtonClickEventArgs
    {
        /// <summary>
        /// Set once in the constructor and only read afterwards, so the button type stays fixed for
        /// the life of the event data.
        /// </summary>
        private NavigatorButtonType myButtonType;

        public NavigatorButtonClickEventArgs(NavigatorButtonType buttonType)
        {
            myButtonType = buttonType;
        }

        /// <summary>
        /// Тип нажатой кнопки навигации.
        /// </summary>
        public NavigatorButtonType ButtonType { get { return myButtonType; } }
    }
}
