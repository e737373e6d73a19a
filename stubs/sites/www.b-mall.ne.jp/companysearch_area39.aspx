<tr id="ctl04_TodouhukenRow"><td><strong>‚’mŒ§</strong><ul></ul></td></tr>
