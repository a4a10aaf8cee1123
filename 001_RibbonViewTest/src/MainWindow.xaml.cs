/*
 * Builds the window, fills a MainVM with ten DataItem rows, binds it to LayoutRoot, and lets a
 * button flip pop open or shut.
 */
using System.Windows;
using System.Windows.Controls;

/*1.命名空间
 xaml.cs直接继承的派生类   所在命名空间一般与程序标识符同名*/
namespace RibbonViewTest
{
    /*2.类名
      应与xaml.cs继承的派生类名同名     一般为 XXWindow/XXPage/XXFrame*/
    public partial class MainWindow : Window
    {
        //3.派生类构造函数:
        public MainWindow()
        {
            InitializeComponent();
            // Runs after InitializeComponent, which creates LayoutRoot from the XAML.
            LoadViewModel();
        }
        void LoadViewModel()
        {            
            var VM = new MainVM();

            for (int i = 0; i < 10; i++)
            {
                // For i = 3 this gives Name "Item 3", Number "30", ID "3".
                var item=new DataItem
                {
                       Name="Item "+i,
                       Number=(i*10)+"",
                       ID=i+""
 
                };
                VM.Units.Add(item);
            }
            this.LayoutRoot.DataContext = VM;

        }
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Each click flips IsOpen.
            this.pop.IsOpen = !pop.IsOpen;
        }
    }
}
