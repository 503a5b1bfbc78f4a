/*
 * Sets up the application object: it hooks global exception handling, creates the root frame once,
 * and shows that frame only after its first navigation completes. The launching, activation,
 * deactivation and closing handlers are empty, so no state is saved or restored here. Unhandled
 * exceptions and navigation failures are acted on only while a debugger is attached, where they
 * break into it.
 */
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;

namespace 生活窍门和医学常识
{
    public partial class App : Application
    {
        /// <summary>
        /// 提供对电话应用程序的根框架的轻松访问。
        /// </summary>
        /// <returns>电话应用程序的根框架。</returns>
        public PhoneApplicationFrame RootFrame { get; private set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        public App()
        {
            // 提供程序未捕获的异常的全局处理。
            UnhandledException += Application_UnhandledException;

            this.InitializeComponent();

            // 特定于电话的初始化
            this.InitializePhoneApplication();

            // Idle detection is turned off only under a debugger, so a debugging session is not
            // interrupted by the screen locking.
            if (Debugger.IsAttached)
            {
                // 调试时禁用用户空闲检测
                PhoneApplicationService.Current.UserIdleDetectionMode = IdleDetectionMode.Disabled;
            }
        }

        // Code to execute when the application is launching (eg, from Start)
        // This code will not execute when the application is reactivated
        private void Application_Launching(object sender, LaunchingEventArgs e)
        {
        }

        // 当应用程序激活时执行的代码
        // 首次启动应用程序时，此代码不执行。
        private void Application_Activated(object sender, ActivatedEventArgs e)
        {
        }

        // 当应用程序停用时执行的代码
        private void Application_Deactivated(object sender, DeactivatedEventArgs e)
        {
        }

        // 当应用程序关闭时执行的代码 (例如: 点击返回)
        private void Application_Closing(object sender, ClosingEventArgs e)
        {
        }

        // 若导航页面故障，执行代码
        private void RootFrame_NavigationFailed(object sender, NavigationFailedEventArgs e)
        {
            if (Debugger.IsAttached)
            {
                //导航故障; 中断到调试器
                Debugger.Break();
            }

        }


        // 出现未处理的异常时执行的代码
        private void Application_UnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e)
        {
            if (Debugger.IsAttached)
            {
                // 一个不能被处理的异常
                //在调试器中间断。
                Debugger.Break();
            }
        }
        #region 电话应用程序初始化

        //避免初始化多次。
        private bool phoneApplicationInitialized = false;

        // 请勿向此方法中添加任何其他代码
        private void InitializePhoneApplication()
        {
            // This guard makes a second call leave the existing frame and its handlers as they
            // are, instead of creating another frame.
            if (phoneApplicationInitialized)
                return;

            //创建电话应用程序[页面]的框架
            RootFrame = new PhoneApplicationFrame();
            RootFrame.Navigated += CompleteInitializePhoneApplication;

            //该项目处理故障情况
            RootFrame.NavigationFailed += RootFrame_NavigationFailed;

            phoneApplicationInitialized = true;
        }

        // 请勿向此方法中添加任何其他代码
        private void CompleteInitializePhoneApplication(object sender, NavigationEventArgs e)
        {
            // RootVisual is assigned on the first navigation rather than when the frame is
            // created, so the splash screen stays visible until the first page has loaded.
            if (RootVisual != RootFrame)
            {
                RootVisual = RootFrame;
            }
            // Unsubscribing makes this a one-time step, so later navigations never touch
            // RootVisual.
            RootFrame.Navigated -= CompleteInitializePhoneApplication;
        }


        #endregion
    }
}
