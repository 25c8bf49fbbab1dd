/*
 * Abstract state over an entity of type T, with Enter, Execute and Exit hooks plus a Telegram
 * handler returning bool.
 */
namespace MyStateMachine
{
    public abstract class State<T>
    {
        public abstract void Enter(T entity);

        public abstract void Execute(T entity);

        public abstract void Exit(T entity);

        public abstract bool OnMessage(T entity, Telegram telegram);
    }
}
