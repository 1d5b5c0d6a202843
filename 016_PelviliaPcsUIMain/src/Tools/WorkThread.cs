/*
 * Runs one print data send on a separate thread and reports its end through an event. start stores
 * the send parameters and launches _workFunc, which calls the native send start with the tuple's
 * three items and then raises WorkCompleteHanlde. abort sets the flag, asks the native side to
 * stop the send, and waits for the thread to finish.
 */
using System;
using System.ComponentModel;
using System.Threading;
using Pelvilia.Pcs.DataType.DLLWrap;

/************************************************************************
 * ファイル名  ：WorkThread.cs
 *
 * バージョン  ：1.0.0
 * 概要        ：独立のスレッドを実現するクラス
 * 作成日      ：2015/02/10
 ***********************************************************************/
namespace Pelvilia.Pcs.UI.Main.Tools
{
    public class WorkThread
    {
        // スレッド
        private Thread _thread;

        // プリントデータの送信のパラメータ--SPDT_PrintDataSendStart
        private Tuple<int, int, PrintDataGenerateMode> _sendPrintDataParameter;

        // 中断イベント表示
        private bool _abort;

        // スレッド実行終了時の処理
        public event System.ComponentModel.AsyncCompletedEventHandler WorkCompleteHanlde;

        public WorkThread()
        {
        }

        public void start(Tuple<int, int, PrintDataGenerateMode> sendPrintDataParameter)
        {
            // The parameters are stored before Start so that the new thread can read them when it
            // begins.
            _thread = new Thread(_workFunc);

            //送信パラメータをセットする
            _sendPrintDataParameter = sendPrintDataParameter;

            _thread.Start();

            _abort = false;            
        }

        public void abort()
        {
            _abort = true;

            // プリントデータの送信を中止する
            SendPrintDataTesterDLL.SPDT_PrintDataSendAbort();

            // スレッドの終了を待つ
            _thread.Join();
        }

        public void _workFunc()
        {
            // 送信を開始する
            SendPrintDataTesterDLL.SPDT_PrintDataSendStart(
                _sendPrintDataParameter.Item1,
                _sendPrintDataParameter.Item2,
                _sendPrintDataParameter.Item3);

            // The event is raised on the worker thread. Error and user state are null, and
            // Cancelled carries the abort flag.
            if (WorkCompleteHanlde != null)
                WorkCompleteHanlde(this, new AsyncCompletedEventArgs(null, _abort, null));

            return;
        }
    }
}
