// Stand-in for the payment gateway's checkout script, which can't be reached here. It takes no
// payment: open() posts the buyer to callback_url with no payment id, as after a failed payment.
function Razorpay(options) {
    this.open = function () {
        var form = document.createElement("form");
        form.method = "post";
        form.action = options.callback_url;
        document.body.appendChild(form).submit();
    };
}
