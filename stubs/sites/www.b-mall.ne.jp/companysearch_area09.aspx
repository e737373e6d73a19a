<tr id="ctl04_TodouhukenRow"><td><strong>“È–ØŒ§</strong><ul></ul></td></tr>
