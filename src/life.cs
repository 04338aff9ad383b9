/*
 * Shows the board in a WPF window as a grid of clickable Border cells and advances it on a
 * dispatcher timer. Clicking a cell toggles it between black and white, and the button or space
 * bar toggles whether ticks simulate. On each active tick the colours are copied into the Field,
 * one generation is computed, and the grid is rebuilt, with black meaning alive. Main reads
 * optional size arguments and runs the window.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;

using Bridera.Life;

namespace Bridera.Life
{
    public class LifeApplication : Application
    {
        public LifeApplication()
        {
        }
    }
}

public class GameOfLife : Window, IDisposable
{
    private DispatcherTimer _timer;
    private readonly Grid _grid;
    private readonly Button _button;
    private bool _simulate = false;
    private TimeSpan _speed = TimeSpan.FromSeconds(0.3);
    private readonly int _cols;
    private readonly int _rows;
    private readonly int _cellsize;
    private readonly Field _field;

    public GameOfLife(int columns, int rows, int cellSize, TimeSpan? timespan = null)
    {
        _cols = columns;
        _rows = rows;
        _cellsize = cellSize;
        _speed = timespan ?? _speed;
        _grid = new Grid() { ShowGridLines = true };
        _button = CreateActionButton();
        _field = new Field(columns, rows);
        CreateField(columns, rows, cellSize);
        InitializeComponent();
        // The timer is enabled at once, but ticks do nothing until Main attaches OnTimedEvent and
        // simulation is switched on.
        _timer = CreateTimer(_speed);
        KeyDown += GameOfLife_KeyDown;
    }

    private void CreateField(int cols, int rows, int size)
    {
        for (int col = 0; col < cols; col++)
        {
            _grid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(size) });
        }
        for (int row = 0; row < rows; row++)
        {
            _grid.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(size) });
        }
        // Borders are added row by row, left to right, so child index col + row * cols is cell
        // (row, col). ReadFromUI and RestoreToUI rely on this order and on the grid holding only
        // these Borders.
        for (int row = 0; row < _grid.RowDefinitions.Count; row++)
        {
            for (int col = 0; col < _grid.ColumnDefinitions.Count; col++)
            {
                var cellToAdd = new Border() { Background = Brushes.Black, Opacity = 0.3 };
                Grid.SetRow(cellToAdd, row);
                Grid.SetColumn(cellToAdd, col);
                _grid.Children.Add(cellToAdd);
                // The lambda captures this Border, so each click toggles only its own cell.
                cellToAdd.MouseDown += (_, __) =>
                {
                    if (cellToAdd.Background == Brushes.Black)
                    {
                        cellToAdd.Background = Brushes.White;
                    }
                    else cellToAdd.Background = Brushes.Black;
                };
            }
        }
    }

    private Button CreateActionButton()
    {
        var button = new Button()
        {
            Content = "Simulate",
            Margin = new Thickness(10),
            Width = 60,
            Height = 30,
            HorizontalAlignment = HorizontalAlignment.Right,
            VerticalAlignment = VerticalAlignment.Top
        };
        // After the first click the label alternates between Pause and Resume.
        button.Click += (_, __) =>
        {
            _simulate = !_simulate;
            button.Content = _simulate ? "Pause" : "Resume";
        };
        return button;
    }

    private DispatcherTimer CreateTimer(TimeSpan speed)
    {
        return new DispatcherTimer()
        {
            Interval = speed,
            IsEnabled = true
        };
    }

    private void InitializeComponent(double width = 300, double height = 150)
    {
        Title = "Conway's Game of Life";
        Width = width;
        Height = height;
        Content = new Grid() { Children = { _grid, _button } };
    }

    private void GameOfLife_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
    {
        if (e.Key == System.Windows.Input.Key.Space)
        {
            _simulate = !_simulate;
            // Space flips the same flag as the button, but a paused window shows Simulate rather
            // than Resume.
            _button.Content = _simulate ? "Pause" : "Simulate";
        }
    }

    private void ReadFromUI()
    {
        for (int row = 0; row < _field._cell.GetLength(0); row++)
        {
            for (int col = 0; col < _field._cell.GetLength(1); col++)
            {
                // Black reads as alive; any other background reads as dead.
                _field._cell[row, col] = ((Border)_grid.Children[col + row * _field._cell.GetLength(1)]).Background == Brushes.Black;

            }
        }
    }

    private void RestoreToUI()
    {
        // Every Border is recreated with a fresh click handler. CreateField paints them black
        // before the loop below repaints them.
        _grid.Children.Clear();
        _grid.ColumnDefinitions.Clear();
        _grid.RowDefinitions.Clear();
        CreateField(_cols, _rows, _cellsize);
        for (int row = 0; row < _field._cell.GetLength(0); row++)
        {
            for (int col = 0; col < _field._cell.GetLength(1); col++)
            {
                ((Border)_grid.Children[col + row * _field._cell.GetLength(1)]).Background = _field._cell[row, col] ? Brushes.Black : Brushes.White;
            }
        }
    }

    /// <summary>
    /// While paused, ticks return at once, so clicks made during a pause are read on the next
    /// active tick.
    /// </summary>
    public void OnTimedEvent(Object? sender, EventArgs? e)
    {
        if (_simulate)
        {
            ReadFromUI();
            _field.Simulate();
            RestoreToUI();
        }
    }

    [STAThread]
    public static void Main(string[] Args)
    {
        const string name = "Conway's Game of Life";

        // Arguments are positional: columns, rows, then cell size in pixels. Defaults are 40, 20
        // and 10, and Int32.Parse throws on non-numeric text.
        var cols = Args.Length > 0 ? Int32.Parse(Args[0]) : 40;
        var rows = Args.Length > 1 ? Int32.Parse(Args[1]) : 20;
        var cellSize = Args.Length > 2 ? Int32.Parse(Args[2]) : 10;
        var w = new GameOfLife(cols, rows, cellSize);
        w._timer.Tick += w.OnTimedEvent;
        w.Show();
        var app = new LifeApplication();
        Console.WriteLine($"Now playing: {name}");
        Console.WriteLine("Options: columns rows cellSize:");
        Console.WriteLine("<cols>:{0}", cols);
        Console.WriteLine("<rows>:{0}", rows);
        Console.WriteLine("<cellSize>:{0}", cellSize);

        app.Run(w);
    }

    /// <summary>
    /// Stopping the timer ends further ticks; the window is left open.
    /// </summary>
    public void Dispose()
    {
        _timer.Stop();
    }
}
