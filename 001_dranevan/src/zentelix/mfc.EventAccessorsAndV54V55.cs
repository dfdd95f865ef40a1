/*
 * Holds the subscribe and unsubscribe accessors for a long series of completion events of the
 * partial class mfc, plus the two operations V54 and V55, each in a blocking and an asynchronous
 * form. Every accessor updates its own delegate field with a compare-and-swap retry loop, so
 * threads can add and remove handlers at the same time without a lock. V54 and V55 each send one
 * byte array through the inherited Invoke or InvokeAsync and read back a bool. For the
 * asynchronous form, a callback is built on first use and cached. When a call finishes, that
 * callback passes the outcome to the delegate held in v54Completed or v55Completed, if one is set.
 */
#pragma warning disable 1591

namespace dranevan.zentelix {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    public partial class mfc {
        
        /// <remarks/>
        public event V98CompletedEventHandler V98Completed {
            // Lock-free subscribe. A new combined delegate is built from the value that was read,
            // and it is stored only if v98Completed still holds that same instance. Delegates are immutable,
            // so Combine never changes a list that another thread may be invoking at that moment.
            add {
                // The field is read once before the loop. After that, each pass takes the latest
                // value from what CompareExchange returns, so a retry never needs a second direct
                // read of v98Completed.
                V98CompletedEventHandler current = this.v98Completed;
                // previous serves twice: it is the snapshot the new list is built from, and it is
                // the comparand for the swap. current ends up holding whatever the field contained
                // at the moment of the swap attempt.
                V98CompletedEventHandler previous;
                // Example with two threads: T1 and T2 both read null. T2 writes H2 first. T1
                // builds H1 from null, but its CompareExchange finds H2 instead of null and
                // returns H2, so T1 loops. It then builds H2+H1 from previous = H2 and writes
                // that. Both subscriptions survive.
                do {
                    // The casts to object in the loop condition make the test a reference
                    // comparison. The delegate == operator compares invocation lists by value.
                    // Another thread might remove a handler and add it back, leaving a new list
                    // equal in value to previous. A value test would then end the loop after a
                    // failed swap, and value would never be stored.
                    previous = current;
                    // CompareExchange writes the combined list only when v98Completed still equals previous,
                    // and it always returns what v98Completed held before the call. If another thread
                    // subscribed or unsubscribed in between, the returned value differs, nothing
                    // is written, and the loop retries on the newer list. Combine with a null
                    // value returns previous itself, so adding null leaves the list as it was.
                    current = System.Threading.Interlocked.CompareExchange(ref this.v98Completed, (V98CompletedEventHandler)System.Delegate.Combine(previous, value), previous);
                } while ((object)current != (object)previous);
            }
            // A handler is found by delegate equality, meaning the same target and method. A
            // delegate created anew from the same method on the same object therefore removes the
            // earlier subscription.
            remove {
                V98CompletedEventHandler current = this.v98Completed;
                V98CompletedEventHandler previous;
                do {
                    // If value is not in the list, Remove returns previous itself. CompareExchange
                    // then writes that same instance back, and the loop ends on the first pass
                    // unless another thread intervened.
                    previous = current;
                    // Remove drops the last occurrence of value's invocation list. It returns
                    // previous unchanged when value is not subscribed. For example, after
                    // subscribing A, B, A, removing A leaves A, B. Removing A and then B leaves
                    // null, which is what v98Completed holds when there are no subscribers.
                    current = System.Threading.Interlocked.CompareExchange(ref this.v98Completed, (V98CompletedEventHandler)System.Delegate.Remove(previous, value), previous);
                } while ((object)current != (object)previous);
            }
        }
        
        /// <remarks/>
        public event V89CompletedEventHandler V89Completed {
            // Same lock-free retry as V98Completed, applied to v89Completed.
            add {
                // Combine places value's handlers after those already in previous. Handlers of
                // V89Completed therefore run in the order they were subscribed.
                V89CompletedEventHandler current = this.v89Completed;
                V89CompletedEventHandler previous;
                do {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange(ref this.v89Completed, (V89CompletedEventHandler)System.Delegate.Combine(previous, value), previous);
                } while ((object)current != (object)previous);
            }
            // Remove matches a multicast value only as a contiguous run. With A, B, C subscribed,
            // removing the combined A+C finds no such run and leaves all three in place.
            remove {
                V89CompletedEventHandler current = this.v89Completed;
                V89CompletedEventHandler previous;
                do {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange(ref this.v89Completed, (V89CompletedEventHandler)System.Delegate.Remove(previous, value), previous);
                } while ((object)current != (object)previous);
            }
        }
        
        /// <remarks/>
        public event V90CompletedEventHandler V90Completed {
            // Same lock-free retry as V98Completed, applied to v90Completed.
            add {
                // Combine does not check for duplicates. Subscribing the same handler twice stores
                // it twice, and one removal takes away only the later copy.
                V90CompletedEventHandler current = this.v90Completed;
                V90CompletedEventHandler previous;
                do {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange(ref this.v90Completed, (V90CompletedEventHandler)System.Delegate.Combine(previous, value), previous);
                } while ((object)current != (object)previous);
            }
            remove {
                V90CompletedEventHandler current = this.v90Completed;
                V90CompletedEventHandler previous;
                do {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange(ref this.v90Completed, (V90CompletedEventHandler)System.Delegate.Remove(previous, value), previous);
                } while ((object)current != (object)previous);
            }
        }
        
        /// <remarks/>
        public event V91CompletedEventHandler V91Completed {
            // Same lock-free retry as V98Completed, applied to v91Completed.
            add {
                V91CompletedEventHandler current = this.v91Completed;
                V91CompletedEventHandler previous;
                do {
                    previous = current;
                    // Combine returns Delegate, so its result is cast back to
                    // V91CompletedEventHandler. Both arguments are of that type, so the cast
                    // holds, and when both are null the result is null.
                    current = System.Threading.Interlocked.CompareExchange(ref this.v91Completed, (V91CompletedEventHandler)System.Delegate.Combine(previous, value), previous);
                } while ((object)current != (object)previous);
            }
            remove {
                V91CompletedEventHandler current = this.v91Completed;
                V91CompletedEventHandler previous;
                do {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange(ref this.v91Completed, (V91CompletedEventHandler)System.Delegate.Remove(previous, value), previous);
                } while ((object)current != (object)previous);
            }
        }
        
        /// <remarks/>
        public event V68CompletedEventHandler V68Completed {
            // Same lock-free retry as V98Completed, applied to v68Completed.
            add {
                // Each event has its own field and its own loop. Retries on v68Completed come only
                // from other subscribe or unsubscribe calls on V68Completed, never from activity
                // on the other events.
                V68CompletedEventHandler current = this.v68Completed;
                V68CompletedEventHandler previous;
                do {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange(ref this.v68Completed, (V68CompletedEventHandler)System.Delegate.Combine(previous, value), previous);
                } while ((object)current != (object)previous);
            }
            remove {
                V68CompletedEventHandler current = this.v68Completed;
                V68CompletedEventHandler previous;
                do {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange(ref this.v68Completed, (V68CompletedEventHandler)System.Delegate.Remove(previous, value), previous);
                } while ((object)current != (object)previous);
            }
        }
        
        /// <remarks/>
        public event V65CompletedEventHandler V65Completed {
            // Same lock-free retry as V98Completed, applied to v65Completed.
            add {
                V65CompletedEventHandler current = this.v65Completed;
                V65CompletedEventHandler previous;
                do {
                    previous = current;
                    // A combined delegate built in a pass whose swap fails is simply discarded.
                    // The next pass builds a fresh one from the newer list.
                    current = System.Threading.Interlocked.CompareExchange(ref this.v65Completed, (V65CompletedEventHandler)System.Delegate.Combine(previous, value), previous);
                } while ((object)current != (object)previous);
            }
            remove {
                V65CompletedEventHandler current = this.v65Completed;
                V65CompletedEventHandler previous;
                do {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange(ref this.v65Completed, (V65CompletedEventHandler)System.Delegate.Remove(previous, value), previous);
                } while ((object)current != (object)previous);
            }
        }
        
        /// <remarks/>
        public event V99CompletedEventHandler V99Completed {
            // Same lock-free retry as V98Completed, applied to v99Completed.
            add {
                V99CompletedEventHandler current = this.v99Completed;
                V99CompletedEventHandler previous;
                do {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange(ref this.v99Completed, (V99CompletedEventHandler)System.Delegate.Combine(previous, value), previous);
                } while ((object)current != (object)previous);
            }
            // Code that read v99Completed before the swap keeps the old immutable list. A handler
            // being removed can therefore still run once from an invocation already under way.
            remove {
                V99CompletedEventHandler current = this.v99Completed;
                V99CompletedEventHandler previous;
                do {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange(ref this.v99Completed, (V99CompletedEventHandler)System.Delegate.Remove(previous, value), previous);
                } while ((object)current != (object)previous);
            }
        }
        
        /// <remarks/>
        public event V76CompletedEventHandler V76Completed {
            // Same lock-free retry as V98Completed, applied to v76Completed.
            add {
                V76CompletedEventHandler current = this.v76Completed;
                V76CompletedEventHandler previous;
                do {
                    previous = current;
                    // Interlocked.CompareExchange acts as a full memory barrier, so the write of
                    // the new list is not reordered with the reads and writes around it.
                    current = System.Threading.Interlocked.CompareExchange(ref this.v76Completed, (V76CompletedEventHandler)System.Delegate.Combine(previous, value), previous);
                } while ((object)current != (object)previous);
            }
            remove {
                V76CompletedEventHandler current = this.v76Completed;
                V76CompletedEventHandler previous;
                do {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange(ref this.v76Completed, (V76CompletedEventHandler)System.Delegate.Remove(previous, value), previous);
                } while ((object)current != (object)previous);
            }
        }
        
        /// <remarks/>
        public event V67CompletedEventHandler V67Completed {
            // Same lock-free retry as V98Completed, applied to v67Completed.
            add {
                V67CompletedEventHandler current = this.v67Completed;
                V67CompletedEventHandler previous;
                do {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange(ref this.v67Completed, (V67CompletedEventHandler)System.Delegate.Combine(previous, value), previous);
                } while ((object)current != (object)previous);
            }
            // There is no retry limit. The loop repeats only while another thread changes
            // v67Completed between the read and the swap, and each repeat means some other
            // thread's change went through.
            remove {
                V67CompletedEventHandler current = this.v67Completed;
                V67CompletedEventHandler previous;
                do {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange(ref this.v67Completed, (V67CompletedEventHandler)System.Delegate.Remove(previous, value), previous);
                } while ((object)current != (object)previous);
            }
        }
        
        /// <remarks/>
        public event V64CompletedEventHandler V64Completed {
            // Same lock-free retry as V98Completed, applied to v64Completed.
            add {
                // An add and a remove on V64Completed running together are ordered by whichever
                // swap lands first. The other one fails its comparison and redoes its work against
                // the result.
                V64CompletedEventHandler current = this.v64Completed;
                V64CompletedEventHandler previous;
                do {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange(ref this.v64Completed, (V64CompletedEventHandler)System.Delegate.Combine(previous, value), previous);
                } while ((object)current != (object)previous);
            }
            remove {
                V64CompletedEventHandler current = this.v64Completed;
                V64CompletedEventHandler previous;
                do {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange(ref this.v64Completed, (V64CompletedEventHandler)System.Delegate.Remove(previous, value), previous);
                } while ((object)current != (object)previous);
            }
        }
        
        /// <remarks/>
        public event XJ64CompletedEventHandler XJ64Completed {
            // Same lock-free retry as V98Completed, applied to xj64Completed.
            add {
                // The loop compares the identity of the whole list, not single handlers. An
                // unrelated handler added by another thread still forces this pass to retry.
                XJ64CompletedEventHandler current = this.xj64Completed;
                XJ64CompletedEventHandler previous;
                do {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange(ref this.xj64Completed, (XJ64CompletedEventHandler)System.Delegate.Combine(previous, value), previous);
                } while ((object)current != (object)previous);
            }
            // Remove compares targets as well as methods. Unsubscribing a handler bound to a
            // different object of the same class leaves this subscription in place.
            remove {
                XJ64CompletedEventHandler current = this.xj64Completed;
                XJ64CompletedEventHandler previous;
                do {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange(ref this.xj64Completed, (XJ64CompletedEventHandler)System.Delegate.Remove(previous, value), previous);
                } while ((object)current != (object)previous);
            }
        }
        
        /// <remarks/>
        public event J64CompletedEventHandler J64Completed {
            // Same lock-free retry as V98Completed, applied to j64Completed.
            add {
                J64CompletedEventHandler current = this.j64Completed;
                J64CompletedEventHandler previous;
                do {
                    previous = current;
                    // Nothing here inspects value's target or method. Any J64CompletedEventHandler
                    // is accepted, including one that is already subscribed.
                    current = System.Threading.Interlocked.CompareExchange(ref this.j64Completed, (J64CompletedEventHandler)System.Delegate.Combine(previous, value), previous);
                } while ((object)current != (object)previous);
            }
            remove {
                J64CompletedEventHandler current = this.j64Completed;
                J64CompletedEventHandler previous;
                do {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange(ref this.j64Completed, (J64CompletedEventHandler)System.Delegate.Remove(previous, value), previous);
                } while ((object)current != (object)previous);
            }
        }
        
        /// <remarks/>
        public event V69CompletedEventHandler V69Completed {
            // Same lock-free retry as V98Completed, applied to v69Completed.
            add {
                // A handler added while V69Completed is being raised does not run in that
                // invocation. The invocation holds the old list, which Combine never changes.
                V69CompletedEventHandler current = this.v69Completed;
                V69CompletedEventHandler previous;
                do {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange(ref this.v69Completed, (V69CompletedEventHandler)System.Delegate.Combine(previous, value), previous);
                } while ((object)current != (object)previous);
            }
            remove {
                V69CompletedEventHandler current = this.v69Completed;
                V69CompletedEventHandler previous;
                do {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange(ref this.v69Completed, (V69CompletedEventHandler)System.Delegate.Remove(previous, value), previous);
                } while ((object)current != (object)previous);
            }
        }
        
        /// <remarks/>
        public event V71CompletedEventHandler V71Completed {
            // Same lock-free retry as V98Completed, applied to v71Completed.
            add {
                V71CompletedEventHandler current = this.v71Completed;
                V71CompletedEventHandler previous;
                do {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange(ref this.v71Completed, (V71CompletedEventHandler)System.Delegate.Combine(previous, value), previous);
                } while ((object)current != (object)previous);
            }
            // The remaining handlers keep their relative order. With A, B, C subscribed, removing
            // B leaves A, C.
            remove {
                V71CompletedEventHandler current = this.v71Completed;
                V71CompletedEventHandler previous;
                do {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange(ref this.v71Completed, (V71CompletedEventHandler)System.Delegate.Remove(previous, value), previous);
                } while ((object)current != (object)previous);
            }
        }
        
        /// <remarks/>
        public event V73CompletedEventHandler V73Completed {
            // Same lock-free retry as V98Completed, applied to v73Completed.
            add {
                V73CompletedEventHandler current = this.v73Completed;
                V73CompletedEventHandler previous;
                do {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange(ref this.v73Completed, (V73CompletedEventHandler)System.Delegate.Combine(previous, value), previous);
                } while ((object)current != (object)previous);
            }
            // With A, B, A, B subscribed, removing the combined A+B takes out the last matching
            // run and leaves A, B.
            remove {
                V73CompletedEventHandler current = this.v73Completed;
                V73CompletedEventHandler previous;
                do {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange(ref this.v73Completed, (V73CompletedEventHandler)System.Delegate.Remove(previous, value), previous);
                } while ((object)current != (object)previous);
            }
        }
        
        /// <remarks/>
        public event J101CompletedEventHandler J101Completed {
            // Same lock-free retry as V98Completed, applied to j101Completed.
            add {
                J101CompletedEventHandler current = this.j101Completed;
                J101CompletedEventHandler previous;
                do {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange(ref this.j101Completed, (J101CompletedEventHandler)System.Delegate.Combine(previous, value), previous);
                } while ((object)current != (object)previous);
            }
            // If two threads remove the same single subscription at once, one swap takes it out.
            // The other retries on the shorter list, where Remove finds nothing and returns it
            // unchanged, so the handler is not taken out twice.
            remove {
                J101CompletedEventHandler current = this.j101Completed;
                J101CompletedEventHandler previous;
                do {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange(ref this.j101Completed, (J101CompletedEventHandler)System.Delegate.Remove(previous, value), previous);
                } while ((object)current != (object)previous);
            }
        }
        
        /// <remarks/>
        public event XV74CompletedEventHandler XV74Completed {
            // Same lock-free retry as V98Completed, applied to xv74Completed.
            add {
                // value is the accessor's parameter and is fixed for the whole loop. Every pass
                // combines the same handler into whichever list it last saw.
                XV74CompletedEventHandler current = this.xv74Completed;
                XV74CompletedEventHandler previous;
                do {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange(ref this.xv74Completed, (XV74CompletedEventHandler)System.Delegate.Combine(previous, value), previous);
                } while ((object)current != (object)previous);
            }
            remove {
                XV74CompletedEventHandler current = this.xv74Completed;
                XV74CompletedEventHandler previous;
                do {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange(ref this.xv74Completed, (XV74CompletedEventHandler)System.Delegate.Remove(previous, value), previous);
                } while ((object)current != (object)previous);
            }
        }
        
        /// <remarks/>
        public event A2CompletedEventHandler A2Completed {
            // Same lock-free retry as V98Completed, applied to a2Completed.
            add {
                A2CompletedEventHandler current = this.a2Completed;
                A2CompletedEventHandler previous;
                do {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange(ref this.a2Completed, (A2CompletedEventHandler)System.Delegate.Combine(previous, value), previous);
                } while ((object)current != (object)previous);
            }
            // When one thread adds a handler and another removes it at the same moment, the
            // outcome depends on which swap lands first. If the removal lands first, it finds
            // nothing, and the handler stays subscribed after the add.
            remove {
                A2CompletedEventHandler current = this.a2Completed;
                A2CompletedEventHandler previous;
                do {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange(ref this.a2Completed, (A2CompletedEventHandler)System.Delegate.Remove(previous, value), previous);
                } while ((object)current != (object)previous);
            }
        }
        
        /// <remarks/>
        public event V74CompletedEventHandler V74Completed {
            // Same lock-free retry as V98Completed, applied to v74Completed.
            add {
                V74CompletedEventHandler current = this.v74Completed;
                V74CompletedEventHandler previous;
                do {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange(ref this.v74Completed, (V74CompletedEventHandler)System.Delegate.Combine(previous, value), previous);
                } while ((object)current != (object)previous);
            }
            // If value's list equals the entire current list, Remove returns null. For example,
            // subscribing H1+H2 as one delegate and then removing that same delegate empties
            // v74Completed.
            remove {
                V74CompletedEventHandler current = this.v74Completed;
                V74CompletedEventHandler previous;
                do {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange(ref this.v74Completed, (V74CompletedEventHandler)System.Delegate.Remove(previous, value), previous);
                } while ((object)current != (object)previous);
            }
        }
        
        /// <remarks/>
        public event V75CompletedEventHandler V75Completed {
            // Same lock-free retry as V98Completed, applied to v75Completed.
            add {
                // The same delegate instance subscribed from two threads at once ends up in the
                // list twice, because each thread's Combine appends one copy.
                V75CompletedEventHandler current = this.v75Completed;
                V75CompletedEventHandler previous;
                do {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange(ref this.v75Completed, (V75CompletedEventHandler)System.Delegate.Combine(previous, value), previous);
                } while ((object)current != (object)previous);
            }
            remove {
                V75CompletedEventHandler current = this.v75Completed;
                V75CompletedEventHandler previous;
                do {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange(ref this.v75Completed, (V75CompletedEventHandler)System.Delegate.Remove(previous, value), previous);
                } while ((object)current != (object)previous);
            }
        }
        
        /// <remarks/>
        public event V78CompletedEventHandler V78Completed {
            // Same lock-free retry as V98Completed, applied to v78Completed.
            add {
                V78CompletedEventHandler current = this.v78Completed;
                V78CompletedEventHandler previous;
                do {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange(ref this.v78Completed, (V78CompletedEventHandler)System.Delegate.Combine(previous, value), previous);
                } while ((object)current != (object)previous);
            }
            remove {
                V78CompletedEventHandler current = this.v78Completed;
                V78CompletedEventHandler previous;
                do {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange(ref this.v78Completed, (V78CompletedEventHandler)System.Delegate.Remove(previous, value), previous);
                } while ((object)current != (object)previous);
            }
        }
        
        /// <remarks/>
        public event V77CompletedEventHandler V77Completed {
            // Same lock-free retry as V98Completed, applied to v77Completed.
            add {
                // previous is a local copy of the reference. The list it points at cannot change
                // while Combine reads it, even as other threads swap v77Completed.
                V77CompletedEventHandler current = this.v77Completed;
                V77CompletedEventHandler previous;
                do {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange(ref this.v77Completed, (V77CompletedEventHandler)System.Delegate.Combine(previous, value), previous);
                } while ((object)current != (object)previous);
            }
            // Removing a handler that was never subscribed still performs one CompareExchange,
            // which writes the unchanged reference back.
            remove {
                V77CompletedEventHandler current = this.v77Completed;
                V77CompletedEventHandler previous;
                do {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange(ref this.v77Completed, (V77CompletedEventHandler)System.Delegate.Remove(previous, value), previous);
                } while ((object)current != (object)previous);
            }
        }
        
        /// <remarks/>
        public event V79CompletedEventHandler V79Completed {
            // Same lock-free retry as V98Completed, applied to v79Completed.
            add {
                V79CompletedEventHandler current = this.v79Completed;
                V79CompletedEventHandler previous;
                do {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange(ref this.v79Completed, (V79CompletedEventHandler)System.Delegate.Combine(previous, value), previous);
                } while ((object)current != (object)previous);
            }
            remove {
                V79CompletedEventHandler current = this.v79Completed;
                V79CompletedEventHandler previous;
                do {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange(ref this.v79Completed, (V79CompletedEventHandler)System.Delegate.Remove(previous, value), previous);
                } while ((object)current != (object)previous);
            }
        }
        
        /// <remarks/>
        public event V80CompletedEventHandler V80Completed {
            // Same lock-free retry as V98Completed, applied to v80Completed.
            add {
                V80CompletedEventHandler current = this.v80Completed;
                V80CompletedEventHandler previous;
                do {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange(ref this.v80Completed, (V80CompletedEventHandler)System.Delegate.Combine(previous, value), previous);
                } while ((object)current != (object)previous);
            }
            remove {
                V80CompletedEventHandler current = this.v80Completed;
                V80CompletedEventHandler previous;
                do {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange(ref this.v80Completed, (V80CompletedEventHandler)System.Delegate.Remove(previous, value), previous);
                } while ((object)current != (object)previous);
            }
        }
        
        /// <remarks/>
        public event V92CompletedEventHandler V92Completed {
            // Same lock-free retry as V98Completed, applied to v92Completed.
            add {
                // This loop is the same as in every other accessor above and below, apart from the
                // field and the handler type. A change to the retry logic has to be made in each
                // of them the same way.
                V92CompletedEventHandler current = this.v92Completed;
                V92CompletedEventHandler previous;
                do {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange(ref this.v92Completed, (V92CompletedEventHandler)System.Delegate.Combine(previous, value), previous);
                } while ((object)current != (object)previous);
            }
            remove {
                V92CompletedEventHandler current = this.v92Completed;
                V92CompletedEventHandler previous;
                do {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange(ref this.v92Completed, (V92CompletedEventHandler)System.Delegate.Remove(previous, value), previous);
                } while ((object)current != (object)previous);
            }
        }
        
        /// <remarks/>
        public event V94CompletedEventHandler V94Completed {
            // Same lock-free retry as V98Completed, applied to v94Completed.
            add {
                V94CompletedEventHandler current = this.v94Completed;
                V94CompletedEventHandler previous;
                do {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange(ref this.v94Completed, (V94CompletedEventHandler)System.Delegate.Combine(previous, value), previous);
                } while ((object)current != (object)previous);
            }
            remove {
                V94CompletedEventHandler current = this.v94Completed;
                V94CompletedEventHandler previous;
                do {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange(ref this.v94Completed, (V94CompletedEventHandler)System.Delegate.Remove(previous, value), previous);
                } while ((object)current != (object)previous);
            }
        }
        
        /// <remarks/>
        public event V95CompletedEventHandler V95Completed {
            // Same lock-free retry as V98Completed, applied to v95Completed.
            add {
                V95CompletedEventHandler current = this.v95Completed;
                V95CompletedEventHandler previous;
                do {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange(ref this.v95Completed, (V95CompletedEventHandler)System.Delegate.Combine(previous, value), previous);
                } while ((object)current != (object)previous);
            }
            remove {
                V95CompletedEventHandler current = this.v95Completed;
                V95CompletedEventHandler previous;
                do {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange(ref this.v95Completed, (V95CompletedEventHandler)System.Delegate.Remove(previous, value), previous);
                } while ((object)current != (object)previous);
            }
        }
        
        /// <remarks/>
        public event V50CompletedEventHandler V50Completed {
            // Same lock-free retry as V98Completed, applied to v50Completed.
            add {
                // On the first subscription previous is null, and Combine returns value itself.
                // v50Completed then holds the caller's own delegate instance.
                V50CompletedEventHandler current = this.v50Completed;
                V50CompletedEventHandler previous;
                do {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange(ref this.v50Completed, (V50CompletedEventHandler)System.Delegate.Combine(previous, value), previous);
                } while ((object)current != (object)previous);
            }
            remove {
                V50CompletedEventHandler current = this.v50Completed;
                V50CompletedEventHandler previous;
                do {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange(ref this.v50Completed, (V50CompletedEventHandler)System.Delegate.Remove(previous, value), previous);
                } while ((object)current != (object)previous);
            }
        }
        
        /// <remarks/>
        public event V51CompletedEventHandler V51Completed {
            // Same lock-free retry as V98Completed, applied to v51Completed.
            add {
                V51CompletedEventHandler current = this.v51Completed;
                V51CompletedEventHandler previous;
                do {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange(ref this.v51Completed, (V51CompletedEventHandler)System.Delegate.Combine(previous, value), previous);
                } while ((object)current != (object)previous);
            }
            // If value itself is null, Remove returns previous and the list stays as it was.
            remove {
                V51CompletedEventHandler current = this.v51Completed;
                V51CompletedEventHandler previous;
                do {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange(ref this.v51Completed, (V51CompletedEventHandler)System.Delegate.Remove(previous, value), previous);
                } while ((object)current != (object)previous);
            }
        }
        
        /// <remarks/>
        public event V52CompletedEventHandler V52Completed {
            // Same lock-free retry as V98Completed, applied to v52Completed.
            add {
                V52CompletedEventHandler current = this.v52Completed;
                V52CompletedEventHandler previous;
                do {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange(ref this.v52Completed, (V52CompletedEventHandler)System.Delegate.Combine(previous, value), previous);
                } while ((object)current != (object)previous);
            }
            remove {
                V52CompletedEventHandler current = this.v52Completed;
                V52CompletedEventHandler previous;
                do {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange(ref this.v52Completed, (V52CompletedEventHandler)System.Delegate.Remove(previous, value), previous);
                } while ((object)current != (object)previous);
            }
        }
        
        /// <remarks/>
        public event V53CompletedEventHandler V53Completed {
            // Same lock-free retry as V98Completed, applied to v53Completed.
            add {
                V53CompletedEventHandler current = this.v53Completed;
                V53CompletedEventHandler previous;
                do {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange(ref this.v53Completed, (V53CompletedEventHandler)System.Delegate.Combine(previous, value), previous);
                } while ((object)current != (object)previous);
            }
            // Unsubscribing from V53Completed does not stop any call already running. It only
            // changes which handlers a later read of v53Completed finds.
            remove {
                V53CompletedEventHandler current = this.v53Completed;
                V53CompletedEventHandler previous;
                do {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange(ref this.v53Completed, (V53CompletedEventHandler)System.Delegate.Remove(previous, value), previous);
                } while ((object)current != (object)previous);
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/V54", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool V54([System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] s1) {
            // Invoke receives the operation name and the arguments in declaration order. The
            // attributes above send s1 as a base64-encoded element inside a wrapping request
            // element, with literal use. Any exception from Invoke propagates out of V54
            // unchanged, since nothing here catches it.
            object[] results = this.Invoke("V54", new object[] {
                        s1});
            // results holds the response's return values, with the result at index 0. The unboxing
            // cast throws InvalidCastException if that entry is not a bool, and
            // NullReferenceException if it is null.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void V54Async(byte[] s1) {
            // This overload passes a null userState. Overlapping calls made through it cannot be
            // told apart by their state when they complete.
            this.V54Async(s1, null);
        }
        
        /// <remarks/>
        public void V54Async(byte[] s1, object userState) {
            // The callback delegate is created on the first asynchronous call and kept in
            // V54OperationCompleted. Later calls reuse that same instance instead of allocating a
            // new one each time.
            if ((this.V54OperationCompleted == null)) {
                this.V54OperationCompleted = new System.Threading.SendOrPostCallback(this.OnV54OperationCompleted);
            }
            // InvokeAsync returns without waiting for the response. It later calls the cached
            // callback with an InvokeCompletedEventArgs, and the cast in OnV54OperationCompleted
            // relies on that. userState is passed through so it comes back inside that argument.
            this.InvokeAsync("V54", new object[] {
                        s1}, this.V54OperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs when an asynchronous V54 call ends, whatever the outcome. Success and failure are
        /// told apart only by the Error and Cancelled values it passes on.
        /// </summary>
        private void OnV54OperationCompleted(object arg) {
            // When v54Completed is null the outcome is dropped. A failure of the call is never thrown from
            // here; it travels only in the Error property of the arguments.
            if ((this.v54Completed != null)) {
                // arg is cast without a type check. Anything other than an
                // InvokeCompletedEventArgs raises InvalidCastException here.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The bool result stays inside Results and is not unboxed here. A failed call
                // therefore does not throw in this method, and the handler receives the same four
                // values that arrived.
                this.v54Completed(this, new V54CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/V55", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool V55([System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] s1) {
            // Same request shape as V54, but under the operation name V55. An exception from
            // Invoke reaches the caller unchanged.
            object[] results = this.Invoke("V55", new object[] {
                        s1});
            // The reply must carry a bool at index 0. Any other type makes the unboxing cast
            // throw, and a null entry throws NullReferenceException.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void V55Async(byte[] s1) {
            // Delegates to the two-argument overload with a null userState. Completions of calls
            // made this way carry no state to match them by.
            this.V55Async(s1, null);
        }
        
        /// <remarks/>
        public void V55Async(byte[] s1, object userState) {
            // Built on the first asynchronous V55 call and cached in V55OperationCompleted. It is
            // separate from the V54 callback, so completions of the two operations never reach
            // each other's handler.
            if ((this.V55OperationCompleted == null)) {
                this.V55OperationCompleted = new System.Threading.SendOrPostCallback(this.OnV55OperationCompleted);
            }
            // Returns at once. The outcome arrives later through OnV55OperationCompleted, with
            // userState handed back in the completion argument.
            this.InvokeAsync("V55", new object[] {
                        s1}, this.V55OperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards the outcome of an asynchronous V55 call to v55Completed, wrapped in V55CompletedEventArgs.
        /// </summary>
        private void OnV55OperationCompleted(object arg) {
            // When v55Completed is null the outcome is dropped, and any failure of the call stays unseen
            // because it is carried only in Error.
            if ((this.v55Completed != null)) {
                // As with V54, arg must be an InvokeCompletedEventArgs, or the cast throws.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The four values pass through unchanged. The bool result is never unboxed here,
                // so neither a failed call nor an unexpected reply throws in this method.
                this.v55Completed(this, new V55CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}

#pragma warning restore 1591
