// Stand-in for Android.OS (Mono.Android): one UI thread; Handler posts to the device's queue, which the
// device runs in order of due time when it lets time pass; AsyncTask runs its work at once.
using System;
using Android.Host;

namespace Android.OS
{
    public sealed class Bundle
    {
    }

    public class Handler
    {
        public bool PostDelayed(Action action, long delayMillis)
        {
            AndroidHost.Actual.Publicar(action, delayMillis);
            return true;
        }
    }

    public abstract class AsyncTask<TParams, TProgress, TResult>
    {
        protected abstract TResult RunInBackground(params TParams[] @params);

        protected virtual void OnPostExecute(Java.Lang.Object result)
        {
        }

        public AsyncTask<TParams, TProgress, TResult> Execute(params TParams[] @params)
        {
            OnPostExecute(RunInBackground(@params) as Java.Lang.Object);
            return this;
        }
    }
}
