/*
 * Starts the desktop app, blocking in MainForm's message loop until it closes.
 */
using FlowPainter;
using System;

namespace WorkflowPainterProcess
{
    public class WorkflowPainterProcess
    {
        public WorkflowPainterProcess()
        {
        }

        /// <summary>
        /// Clipboard, drag-and-drop and common dialogs need this single-threaded apartment.
        /// </summary>
        [STAThread]
        static void Main()
        {
            System.Windows.Forms.Application.Run(new MainForm());
        }
    }
}
