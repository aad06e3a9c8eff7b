/*
 * Holds one shared notifier that internal code calls to raise three CLR events: Desktop Connector
 * errors, file lock state changes and cloud file opens. External code reaches the notifier only
 * through Instance and subscribes to its events. Each Raise method builds the matching argument
 * object and invokes subscribers only when at least one is attached, swallowing any exception a
 * handler throws.
 */
using System;
using System.Collections.Generic;

namespace AeccCollaborationInterop
{
    /// <summary>
    /// 事件通知器，用于触发CLR事件
    /// </summary>
    public class EventNotifier
    {
        /// <summary>
        /// Created on the first read of Instance and never replaced afterwards.
        /// </summary>
        private static EventNotifier _instance;
        
        // 事件处理程序委托
        public delegate void DesktopConnectorErrorEventHandler(DesktopConnectorErrorArgs e);
        public delegate void FileLockStateChangedEventHandler(FileLockStateEventArgs e);
        /// <summary>
        /// Unlike the other two handler types, this one also receives the sender, which is always
        /// the notifier itself.
        /// </summary>
        public delegate void CloudFileOpenEventHandler(object sender, CloudFileEventArgs e);
        
        // CLR事件
        public event DesktopConnectorErrorEventHandler DesktopConnectorError;
        public event FileLockStateChangedEventHandler FileLockStateChanged;
        public event CloudFileOpenEventHandler CloudFileOpen;
        
        /// <summary>
        /// 单例实例
        /// </summary>
        public static EventNotifier Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new EventNotifier();
                }
                return _instance;
            }
        }
        
        /// <summary>
        /// 触发Desktop Connector错误事件
        /// </summary>
        internal void RaiseDesktopConnectorError(AeccCollaborationUtils.ReturnCode errorCode)
        {
            // Invoking an event with no subscribers would throw NullReferenceException, so the
            // call is skipped instead.
            if (DesktopConnectorError != null)
            {
                try
                {
                    // If one handler throws, the handlers after it in the invocation list are not
                    // called, and the caller never sees the error.
                    DesktopConnectorError(new DesktopConnectorErrorArgs(errorCode));
                }
                catch (Exception)
                {
                    // 捕获并忽略异常
                }
            }
        }
        
        /// <summary>
        /// 触发文件锁定状态变化事件
        /// </summary>
        internal void RaiseFileLockStateChanged(string filePath, FileLockState lockState)
        {
            if (FileLockStateChanged != null)
            {
                try
                {
                    FileLockStateChanged(new FileLockStateEventArgs(filePath, lockState));
                }
                catch (Exception)
                {
                    // 捕获并忽略异常
                }
            }
        }
        
        /// <summary>
        /// 触发文件锁定状态变化事件（带详细信息）
        /// </summary>
        internal void RaiseFileLockStateChanged(string filePath, FileLockState lockState, string lockOwner, DateTime lockTime)
        {
            // Same as the two-argument overload, but the event arguments also carry the lock owner
            // and lock time.
            if (FileLockStateChanged != null)
            {
                try
                {
                    FileLockStateChanged(new FileLockStateEventArgs(filePath, lockState, lockOwner, lockTime));
                }
                catch (Exception)
                {
                    // 捕获并忽略异常
                }
            }
        }
        
        /// <summary>
        /// 触发云端文件打开事件
        /// </summary>
        internal void RaiseCloudFileOpen(string filePath, List<string> relatedFiles)
        {
            if (CloudFileOpen != null)
            {
                try
                {
                    CloudFileOpen(this, new CloudFileEventArgs(filePath, relatedFiles));
                }
                catch (Exception)
                {
                    // 捕获并忽略异常
                }
            }
        }
        
        // 私有构造函数
        private EventNotifier()
        {
        }
    }
}
